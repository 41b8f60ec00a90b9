/*
 * Holds the shared category pool and switches between the pre-game, game and done screens.
 * NewBoard draws up to CategorieCount random categories, moving each from Categories into
 * UsedCategories. It then labels the category buttons and re-enables every question button, or
 * shows the done screen when the pool is empty. Reset puts used categories back in the pool.
 * Ctrl+R calls NewBoard while not done.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity;
using System;

[Serializable]
public class Manager : MonoBehaviour
{
    public List<string> Categories;
    public List<string> UsedCategories;
    public CategorieSetter[] CatButtons;
    public QuestionButton[] QuestionButtons;
    public static Manager manager;
    public GameObject MainGameScreen;
    public GameObject DoneScreen;
    public GameObject PreGameScreen;
    public int CategorieCount = 6;
    public bool done;

    private void Awake()
    {
        if (manager == null)
        {
            manager = this;
        }
        else
        {
            Debug.LogError("TOO MANY MANAGERS");
            Destroy(this);
        }
    }

    private void Start()
    {
        done = false;
        PreGameScreen.SetActive(true);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void Reset()
    {
        done = false;
        PreGameScreen.SetActive(true);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
        foreach (string cat in UsedCategories)
        {
            Categories.Add(cat);
        }
        UsedCategories.Clear();
    }

    public void NewBoard()
    { 
        PreGameScreen.SetActive(false);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(true);
        // Buttons are looked up in the scene only while the array is empty, so later boards reuse
        // the arrays found on the first board.
        if (CatButtons.Length == 0)
        {
            CatButtons = FindObjectsOfType<CategorieSetter>();
            QuestionButtons = FindObjectsOfType<QuestionButton>();

        }
        foreach (QuestionButton butt in QuestionButtons)
        {
            butt.ReEnable();
        }
        string[] newCategories = new string[CategorieCount];
        int range = CategorieCount;
        bool switchBack = true;
        // With fewer categories left than slots, only those are drawn. For example, 4 left with 6
        // slots fills 4 buttons, and all buttons are set to X first, so the other 2 show X.
        if(Categories.Count < CategorieCount)
        {
            if(Categories.Count == 0)
            {
                MainGameScreen.SetActive(false);
                DoneScreen.SetActive(true);
                done = true;
                return;
            }
            range = Categories.Count;
            switchBack = false;
        }
        for (int i = 0; i < range; i++)
        { 
            // The int overload of Random.Range excludes its upper bound, so the index stays valid.
            // Removing each pick shrinks the list, which keeps a name from repeating within one
            // board.
            int randomInt = UnityEngine.Random.Range(0, Categories.Count);
            newCategories[i] = Categories[randomInt];
            Categories.Remove(newCategories[i]);
            UsedCategories.Add(newCategories[i]);
        }
        if(switchBack == false)
        {
            foreach(CategorieSetter setter in CatButtons)
            {
                setter.SetCategorie("X");
            }
        }
      
        for (int i = 0; i < range; i++)
        {
            CatButtons[i].SetCategorie(newCategories[i]);
        }
       
    }

    private void Update()
    {
        if (done == false)
        {
            // Triggers on the frame one key goes down while the other is held, so the keys can be
            // pressed in either order.
            if (Input.GetKey(KeyCode.R) && Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.R) && Input.GetKey(KeyCode.LeftControl))
            {
                NewBoard();
            }
        }
    }
}
