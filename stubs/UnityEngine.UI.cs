// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement, Social).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine {
    public class AsyncOperation {
        public bool isDone { get; internal set; }
    }

    public static class Social {
        /// <summary>
        /// Always passes true to the callback, unlike Unity, where success depends on the active
        /// social platform; each call is also recorded in EngineHost.SocialReports.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            EngineHost.SocialReports.Add(new KeyValuePair<string, double>(achievementID, progress));
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
            if (callback != null) callback(true);
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineHost.QueueScene(sceneName); }
    }
}

namespace UnityEngine.EventSystems {
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent {
        List<UnityAction> m_calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_calls.Add(call); }
        public void Invoke() { foreach (UnityAction c in m_calls.ToArray()) c(); }
    }
}

namespace UnityEngine.UI {
    public abstract class Graphic : UIBehaviour {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic {
        public Sprite sprite { get; set; }
        public void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class Text : Graphic {
        static readonly Regex s_tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// Unlike Unity, which measures font glyphs, width here is estimated as tag-free length ×
        /// fontSize × 0.5, so "&lt;b&gt;ab&lt;/b&gt;" at size 14 gives 14.
        /// </summary>
        public float preferredWidth { get { return s_tags.Replace(text ?? "", "").Length * fontSize * 0.5f; } }
    }

    public class Selectable : UIBehaviour {
        Image m_image;
        public bool interactable { get; set; } = true;
        public Image image { get { return m_image != null ? m_image : GetComponent<Image>(); } set { m_image = value; } }
    }

    public class Button : Selectable {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
