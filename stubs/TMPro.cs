// Stand-in for TextMeshPro: TMP_Text (TextMeshProUGUI, TextMeshPro) holding its text, TMP_InputField (setting
// text raises onValueChanged; the player's `type` sets text and raises onEndEdit), the TMP_FontAsset placeholder.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object { }

    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";
        public string text { get => m_text; set => m_text = value ?? ""; }
        public TMP_FontAsset font;
        public float fontSize = 36f;
        public bool enableAutoSizing;
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        [SerializeField] string m_Text = "";
        /// <summary>A new value raises onValueChanged, as Unity's does.</summary>
        public string text
        {
            get => m_Text;
            set
            {
                var v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
        public void ActivateInputField() { }
        public void Select() { }
    }
}

namespace TMPro.SpriteAssetUtilities
{
    /// <summary>Named only in a dead `using static`.</summary>
    public class TexturePacker_JsonArray { }
}
