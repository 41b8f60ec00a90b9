/*
 * Keeps the on-screen category entries in step with Manager's Categories list. At start it builds
 * one entry per stored name. The parameterless AddCategory takes the input field text, warns on
 * empty or duplicate text, and otherwise stores it and shows a new entry. Entries call
 * RemoveCategory as they die, so ClearCategorys empties both the list and the screen.
 */
using UnityEngine;
using TMPro;
using Unity;
using System;
using Michsky.UI.Heat;

public class CategoryManager : MonoBehaviour
{
    public Manager man;
    public TMP_InputField field;
    public QuestItem warning;
    public GameObject CategoryPrefab;
    public GameObject PrefabParent;
    public static CategoryManager instance;

    private void Awake()
    {
        // The first instance becomes the shared one that entries reach through instance; any later
        // one removes only this component.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        man = Manager.manager;
        foreach (string t in man.Categories)
        {
            AddCategory(t);
        }
    }

    public void AddCategory()
    {
        if (man.Categories.Contains(field.text) == false && field.text != "")
        {
            man.Categories.Add(field.text);
            var cate = Instantiate(CategoryPrefab, Vector3.zero, Quaternion.identity, PrefabParent.transform);
            cate.transform.GetComponent<Cate>().inst(field.text);
            cate.transform.localRotation = Quaternion.Euler(0, 180, 0);
            // Moves the new entry to the top of its parent, so categories typed in appear first,
            // while entries built at startup keep list order.
            cate.transform.SetAsFirstSibling();
            field.text = "";
        }
        else
        {
            if (field.text == "")
            {
                warning.questText = "Input field is empty";
            }
            else
            {
                warning.questText = "Category already exists";
            }
            warning.AnimateQuest();
        }
    }
    /// <summary>
    /// Builds an entry without adding to Categories, because the names passed in at startup already
    /// come from that list.
    /// </summary>
    public void AddCategory(string name)
    {
        var cate = Instantiate(CategoryPrefab, Vector3.zero, Quaternion.identity, PrefabParent.transform);
        cate.transform.GetComponent<Cate>().inst(name);
        cate.transform.localRotation = Quaternion.Euler(0, 180, 0);
    }

    public void RemoveCategory(string name)
    {
        man.Categories.Remove(name);
    }
    public void ClearCategorys()
    {
        foreach (Cate cate in FindObjectsOfType<Cate>())
        {
            cate.Die();
        }
    }
}
