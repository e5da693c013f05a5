/*
 * Interfaces for objects that respond to level resets and to remote triggering.
 */
using UnityEngine;

public interface IResetLevel {
	void ResetLevel();
}

public interface ITrigger {
	void Trigger();
}
