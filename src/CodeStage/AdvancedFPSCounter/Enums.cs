/*
 * Declares byte-backed enums for a three-level frame-rate severity and a counter operating mode.
 */
namespace CodeStage.AdvancedFPSCounter
{
    public enum FPSLevel : byte
    {
        Normal = 0,
        Warning = 1,
        Critical = 2
    }
    
    public enum OperationMode : byte
    {
        Disabled,
        Background,
        Normal
    }
}
