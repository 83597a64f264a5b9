using UnityEngine;

/// <summary>
/// What LevelAnimator scales in from its animables: cubes and blocks.
/// </summary>
public interface IAnimable {

	Transform GetTransform();

	Vector3 GetOriginalScale();
}
