/*
 * Gives each question button a two-press cycle, where the first press selects it and the second
 * disables it. The static flag is shared by all instances, so only one button can be selected at a
 * time. ReEnable clears both the flag and the count for a new board.
 */
using UnityEngine;
using Michsky.UI.Heat;

public class QuestionButton : MonoBehaviour
{
    static bool currentlyactive;
    public PanelButton butt;
    int count;

    private void Awake()
    {
        butt = GetComponent<PanelButton>();
    }
    public void OnPress()
    {
        ++count;
        if (count == 1)
        {
            if (currentlyactive == false)
            {
                currentlyactive = true;
                butt.isSelected = true;
                butt.UpdateUI();

            }
            else
            {
                // Another button is already selected, so this press is dropped and the count goes
                // back to zero.
                count = 0;
            }
        }
        if (count >= 2 && currentlyactive == true)
        {
            currentlyactive = false;
            butt.isSelected = false;
            butt.IsInteractable(false);
        }
    }
    public void ReEnable()
    {
        if(butt == null)
        {
            Debug.Log(name);
        }
        butt.IsInteractable(true);
        butt.isSelected = false;
        currentlyactive = false;
        count = 0;
        butt.UpdateUI();
    }
}
