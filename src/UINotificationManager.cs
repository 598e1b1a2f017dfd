/*
 * Hands out tags from a free list before instantiating new ones under this object, and records
 * every tag it creates in m_tags. Callers give tags back one at a time through
 * ReturnNotificationTag. ResetAllObject reclaims them all at once, hiding each tag and moving it
 * back under this object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of notification tags made from m_tagPrefab (or the "UINotificationTag" prefab in Resources).
/// </summary>
public class UINotificationManager : MonoBehaviour {
    public GameObject m_tagPrefab;

    private List<UINotificationTag> m_tags = new List<UINotificationTag>();
    private List<UINotificationTag> m_freeTags = new List<UINotificationTag>();

    public UINotificationTag GetNotificationTag() {
        // Tags left in an unloaded scene are gone.
        m_tags.RemoveAll(tag => tag == null);
        m_freeTags.RemoveAll(tag => tag == null);
        if (m_freeTags.Count > 0) {
            // Takes the tag from the end, so removing it shifts no other entries.
            UINotificationTag tag = m_freeTags[m_freeTags.Count - 1];
            m_freeTags.RemoveAt(m_freeTags.Count - 1);
            return tag;
        }
        if (m_tagPrefab == null) {
            m_tagPrefab = Resources.Load<GameObject>("UINotificationTag");
        }
        UINotificationTag newTag = Instantiate(m_tagPrefab, transform).GetComponent<UINotificationTag>();
        m_tags.Add(newTag);
        return newTag;
    }

    public void ReturnNotificationTag(UINotificationTag tag) {
        // A tag returned twice is listed only once, so two callers are never handed the same tag.
        if (m_freeTags.Contains(tag) == false) {
            m_freeTags.Add(tag);
        }
    }

    public void ResetAllObject() {
        m_tags.RemoveAll(tag => tag == null);
        foreach (UINotificationTag tag in m_tags) {
            tag.gameObject.SetActive(false);
            tag.rectTransform.SetParent(transform, false);
        }
        // A copy, so taking tags from the free list leaves m_tags whole.
        m_freeTags = new List<UINotificationTag>(m_tags);
    }
}
