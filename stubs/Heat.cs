// Small working replacement for the Heat UI kit (Michsky.UI.Heat): buttons keep what they show as
// plain state, and a quest notification is printed.
using System;
using UnityEngine;

namespace Michsky.UI.Heat
{
    public class ButtonManager : MonoBehaviour
    {
        public string buttonText;
        public string label { get; private set; }

        public void UpdateUI()
        {
            label = buttonText;
        }
    }

    public class PanelButton : MonoBehaviour
    {
        public string buttonText;
        public bool isSelected;
        public string label { get; private set; }
        public bool highlighted { get; private set; }
        public bool interactable { get; private set; } = true;

        public void UpdateUI()
        {
            label = buttonText;
            highlighted = isSelected;
        }

        public void IsInteractable(bool value)
        {
            interactable = value;
        }
    }

    public class QuestItem : MonoBehaviour
    {
        public string questText;

        public void AnimateQuest()
        {
            Console.WriteLine(questText);
        }
    }
}
