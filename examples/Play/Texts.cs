/*
 * Holds every line the Gods speak as fixed string arrays, mostly in English and French pairs in
 * which the French array has the same length and order as its English twin. The static arrays are
 * read as they stand, while God builds a fresh three-sentence array on each call from a tutorial
 * kind and a language flag. Scenes.God calls it twice for each God, once with francais false and
 * once with true, to fill the two dialogues that God_Basic_Interraction holds, so both languages
 * of one God always come from the same case.
 */
namespace Play
{
    /// <summary>What the Gods say: the dialogues that the scenes hold, in English and French.</summary>
    public static class Texts
    {
        // Level 1's tutorial. The sentences at 1, 7, 10 and 15 wait for the action they ask for.
        public static readonly string[] Tutorial =
        {
            "Hello! I am God, and I am on vacation. Let me show you how my universe works.",
            "Press Start to let time run.",
            "Oops! Your planet fell into the sun.",
            "A planet needs the right push to stay in orbit.",
            "The green arrow shows the push your planet gets.",
            "The longer the arrow, the stronger the push.",
            "Put the planet in orbit inside the ring to win.",
            "Drag the circle at the tip of the arrow.",
            "Well done!",
            "The buttons on the right let the camera follow a body.",
            "Press your planet's button.",
            "The camera now follows your planet.",
            "The controller at the bottom left changes the arrow too.",
            "Plus and minus change its force and its angle.",
            "Time can run faster or slower.",
            "Move the speed slider.",
            "Now it is your turn. Good luck!",
            "Bye!",
        };

        /// <summary>
        /// French twin of Tutorial: the same 18 sentences in the same order, so an index such as 7,
        /// the drag step, points at the same step in either language and the waiting indexes hold
        /// for both.
        /// </summary>
        public static readonly string[] TutorialFrancais =
        {
            "Bonjour! Je suis Dieu, et je suis en vacances. Je vais te montrer comment marche mon univers.",
            "Appuie sur Start pour faire avancer le temps.",
            "Oups! Ta planète est tombée dans le soleil.",
            "Une planète a besoin de la bonne poussée pour rester en orbite.",
            "La flèche verte montre la poussée de ta planète.",
            "Plus la flèche est longue, plus la poussée est forte.",
            "Mets la planète en orbite dans l'anneau pour gagner.",
            "Déplace le cercle au bout de la flèche.",
            "Bravo!",
            "Les boutons à droite font suivre un astre par la caméra.",
            "Appuie sur le bouton de ta planète.",
            "La caméra suit maintenant ta planète.",
            "Le contrôleur en bas à gauche change aussi la flèche.",
            "Plus et moins changent sa force et son angle.",
            "Le temps peut aller plus vite ou plus lentement.",
            "Déplace le curseur de vitesse.",
            "À toi de jouer. Bonne chance!",
            "Salut!",
        };

        /// <summary>
        /// Three sentences; JesusFrancais follows it line for line.
        /// </summary>
        public static readonly string[] Jesus = { "I am here to help you.", "The small triangle shows where to shoot.", "Good luck!" };
        public static readonly string[] JesusFrancais = { "Je suis là pour t'aider.", "Le petit triangle montre où tirer.", "Bonne chance!" };

        /// <summary>
        /// The fourth entry, "Go!", is spelled the same in both languages, so that step reads alike
        /// whichever array is shown.
        /// </summary>
        public static readonly string[] Intro = { "Hello! I am God, and I am on vacation.", "While I rest, keep my planets in orbit for me.", "Let's start with the first level!", "Go!" };
        public static readonly string[] IntroFrancais = { "Bonjour! Je suis Dieu, et je suis en vacances.", "Pendant que je me repose, garde mes planètes en orbite.", "Commençons par le premier niveau!", "Go!" };

        public static readonly string[] Asking = { "Do you need a hand?", "Keep going, you are doing well.", "Bye!" };

        // The screaming God's first sentence is replaced by the name of the new body.
        public static readonly string[] Screaming = { "!!!", "!!!" };

        /// <summary>
        /// TheEnd and TheEnd2 are two separate three-sentence dialogues, each followed by its
        /// French twin of the same length.
        /// </summary>
        public static readonly string[] TheEnd = { "You did it! Every planet is in orbit.", "Now I can really enjoy my vacation...", "Whoa, I'm falling!" };
        public static readonly string[] TheEndFrancais = { "Tu as réussi! Toutes les planètes sont en orbite.", "Je peux enfin profiter de mes vacances...", "Oh non, je tombe!" };
        public static readonly string[] TheEnd2 = { "Thank you for playing!", "See you soon!", "The end" };
        public static readonly string[] TheEnd2Francais = { "Merci d'avoir joué!", "À bientôt!", "Fin" };

        /// <summary>
        /// Maps a tutorial kind to its God's dialogue; francais true picks the French sentences and
        /// false the English ones. Each call allocates a new array, so a God that keeps or changes
        /// its array never touches another God's text. For example, Scenes.God with Antimatter gets
        /// the three English antimatter lines, then the three French ones.
        /// </summary>
        public static string[] God(God_Basic_Interraction.Tutorial tutorial, bool francais)
        {
            // Every branch returns exactly three sentences ending with a goodbye, so a God's
            // dialogue has the same length in both languages.
            switch (tutorial)
            {
                case God_Basic_Interraction.Tutorial.Red_Arrow:
                    return francais
                        ? new[] { "Voici un trou noir. Près de lui, le temps ralentit et tout rapetisse.", "Sa flèche rouge ne change pas: il part toujours de la même façon.", "Salut!" }
                        : new[] { "This is a black hole. Near it, time slows down and everything shrinks.", "Its red arrow cannot be changed: it always starts the same way.", "Bye!" };
                case God_Basic_Interraction.Tutorial.Antimatter:
                    return francais
                        ? new[] { "Voici de l'antimatière.", "Elle repousse la matière, et les deux disparaissent quand elles se touchent.", "Salut!" }
                        : new[] { "This is antimatter.", "It pushes matter away, and both vanish when they touch.", "Bye!" };
                case God_Basic_Interraction.Tutorial.Neutron_Star:
                    return francais
                        ? new[] { "Voici une étoile à neutrons.", "Elle est petite mais très lourde.", "Salut!" }
                        : new[] { "This is a neutron star.", "It is small but very heavy.", "Bye!" };
                case God_Basic_Interraction.Tutorial.Wormholes:
                    return francais
                        ? new[] { "Voici des trous de ver.", "Ce qui entre dans l'un sort par l'autre.", "Salut!" }
                        : new[] { "These are wormholes.", "What goes into one comes out of the other.", "Bye!" };
                case God_Basic_Interraction.Tutorial.Vacation_Extented:
                    return francais
                        ? new[] { "Merci! Mes vacances sont prolongées.", "De nouveaux niveaux sont ouverts.", "Salut!" }
                        : new[] { "Thank you! My vacation is extended.", "New levels are open.", "Bye!" };
                // Any tutorial value not named in a case above falls here and gets the
                // vacation-is-over speech, so an unmatched kind still yields a full three-sentence
                // dialogue rather than null.
                default:
                    return francais
                        ? new[] { "Tu ne vas pas le croire!", "Mes vacances sont finies... sauf si tu les prolonges.", "Salut!" }
                        : new[] { "You won't believe this!", "My vacation is over... unless you extend it.", "Bye!" };
            }
        }
    }
}
