// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): LayerMask, a bit mask of layers;
// it converts to and from int as Unity's does.
namespace UnityEngine {
	public struct LayerMask {
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}
}
