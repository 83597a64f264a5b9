/*
 * Collects the layer and tag names used in the scenes as string constants, so other code can
 * compare tags and look up layers by name without repeating literals. Layer and Tag are nested
 * classes that hold nothing but constants.
 */
using UnityEngine;

public class LayersAndTags : MonoBehaviour {
	
	public class Layer
	{
		public const string COLLIDER_BASE = "ColliderBase";
		public const string ARROWS_HELPER = "ArrowsHelper";

//		TAKEN FROM UNITY BY DEFAULT		
		public const string DEFAULT = "Default";
	}
	
	public class Tag
	{
		public const string BG = "BG";
		public const string MINI_CUBE_ON_BOX = "MiniCubeOnBox";
		public const string MINI_KLOCEK = "MiniKlocek";
		public const string SIDE = "Side";
		public const string SIDE_TARGET_COLLIDER = "SideTargetCollider";
		public const string PAIR_CONNECTOR = "PairConnector";
		/// <summary>
		/// Same string as Layer.COLLIDER_BASE; the name serves both as a tag and as a layer.
		/// </summary>
		public const string COLLIDER_BASE = "ColliderBase";
		public const string MOVE_TERMINATOR = "MoveTerminator";
		public const string MOVE_BELKA_POINT = "MoveBelkaPoint";
		public const string INNER_CUBE = "KostkaInnerCube";
		public const string REVERT_KLOCEK_BUTTON = "RevertKlocekButton";
		public const string KOSTKA_EDGE = "KostkaEdge";
		public const string SIGN_PILLAR = "SignPillar";
		public const string KLOCEK_CLICK = "KlocekClick";
		public const string KOSTKA_CORNER = "KostkaCorner";

//		TAKEN FROM UNITY BY DEFAULT

		public const string UNTAGGED = "Untagged";
	}
}
