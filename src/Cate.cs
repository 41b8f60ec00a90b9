/*
 * One category entry in the UI: inst labels its button, and Die removes the name from the shared
 * category list and destroys the entry.
 */
using UnityEngine;
using TMPro;
using Unity;
using Michsky.UI.Heat;

public class Cate : MonoBehaviour
{
    public string name;
    public ButtonManager button;
    public void inst(string newName)
    {
        name = newName;
        button.buttonText = name;
        button.UpdateUI();
    }
    public void Die()
    {
        CategoryManager.instance.RemoveCategory(name);
        Destroy(gameObject);
    }
}
