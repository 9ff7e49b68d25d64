// Stand-in for TextMesh Pro's TextMeshPro: text drawn in the 3D scene.
using UnityEngine;

namespace TMPro {
	public class TextMeshPro : MonoBehaviour {
		[SerializeField] string m_text = "";

		public string text {
			get { return m_text; }
			set { m_text = value; }
		}
	}
}
