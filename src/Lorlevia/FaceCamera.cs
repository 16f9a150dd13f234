/*
 * Copies the main camera's rotation every LateUpdate, so the object faces the view.
 */
using UnityEngine;

namespace Lorlevia
{
	public sealed class FaceCamera : MonoBehaviour
	{
		private void LateUpdate()
		{
			transform.rotation = Camera.main.transform.rotation;
		}
	}
}
