using UnityEngine;

namespace uTools
{
    /// <summary>
	/// uTween Play Direction
	/// </summary>
    public enum PlayDirection
    {
        /// <summary>
		/// Reverse Twenner
		/// </summary>
        Reverse = -1,
        /// <summary>
		/// Forward Reverse Twenner
		/// </summary>
        Toggle,
        /// <summary>
		/// Forward Twenner
		/// </summary>
        Forward,
    }
}
