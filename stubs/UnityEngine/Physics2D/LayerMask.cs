// Stand-in for Unity's Physics2D (the Unity engine is not rebuilt): LayerMask, a bit mask of layers
// with Unity's builtin layer names; it converts to and from int as Unity's does.
namespace UnityEngine {
	public struct LayerMask {
		int m_Mask;

		// Unity's builtin layers; user layers (8 and up) get a name here when src/ asks for one by name
		// (no script in src/ does: the table holds only the builtin ones)
		// | layer | name           |
		// | 0     | Default        |
		// | 1     | TransparentFX  |
		// | 2     | Ignore Raycast |
		// | 4     | Water          |
		// | 5     | UI             |
		static readonly string[] names = {
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
		};

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
		public static int NameToLayer(string layerName) {
			if (string.IsNullOrEmpty(layerName)) return -1;
			return System.Array.IndexOf(names, layerName);
		}
		public static int GetMask(params string[] layerNames) {
			if (layerNames == null) throw new System.ArgumentNullException("layerNames");
			int mask = 0;
			foreach (string name in layerNames) {
				int layer = NameToLayer(name);
				if (layer != -1) mask |= 1 << layer;
			}
			return mask;
		}
	}
}
