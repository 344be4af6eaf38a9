// Stand-in for Unity's UI (UnityEngine.UI): a Text shows its text, an Image its sprite.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite overrideSprite;
	}
}
