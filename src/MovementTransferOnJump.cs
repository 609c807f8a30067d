using UnityEngine;

/// <summary>
/// Unity stores enum fields by integer value, so reordering these entries changes saved inspector
/// choices.
/// </summary>
public enum MovementTransferOnJump // Extra toggles for how velocity is inhereted from the platform
{
	None, 				// When in the air, the player retains the speed obtained before jumping
	InitTransfer, 		// Retains only the platforms initial velocity as it impacts on the player (not inhereted along the way)
	PermaTransfer, 		// Retains the initial and permanent velocity
	PermaLocked, 		// Retains the permanent velocity
}
