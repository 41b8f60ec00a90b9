/*
 * Relabels the PanelButton on the same GameObject, which Manager uses to show a drawn category
 * name or an X placeholder.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Unity;
using Michsky.UI.Heat;

public class CategorieSetter : MonoBehaviour
{
    public PanelButton butt;

    private void Awake()
    {
        butt = GetComponent<PanelButton>();
    }
    public void SetCategorie(string text)
    {
        if (butt == null)
        {
            Debug.Log("PanelButton doesnt exist: " + name);
        }
        butt.buttonText = text;
        butt.UpdateUI();
    }
}
