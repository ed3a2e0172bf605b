// Stand-in for UnityEngine.UI's Image.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Color color { get; set; }

    public float fillAmount { get; set; }
}
