using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A set of sprites, one of which is shown on the Image (this object's own unless another is set).
/// </summary>
public class UIImageList : MonoBehaviour {
    public Sprite[] m_images;
    public Image m_image;

    public Sprite[] Images { get { return m_images; } }

    public Image image {
        get {
            if (m_image == null) {
                m_image = GetComponent<Image>();
            }
            return m_image;
        }
    }

    public void SetImage(int index) { image.sprite = m_images[index]; }

    public void SetImage(int index, bool nativeSize, float alpha) {
        SetImageWithAlpha(index, alpha);
        if (nativeSize) {
            image.SetNativeSize();
        }
    }

    public void SetImageWithAlpha(int index, float alpha) {
        SetImage(index);
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }
}
