/*
 * Keeps the index of the spinner shown in the shop, starting from the equipped one, and moves it
 * with the next and previous buttons without wrapping. Each change shows only that spinner's
 * object from Prefrences.spinnerParent and passes the object and its stats to Game_Manager. Start
 * needs Prefrences.spinnerParent already filled.
 */
using UnityEngine;

public class SliderMenu : MonoBehaviour
{
    public static SliderMenu instance;
    int selectedIndex = 0;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // If several spinners are equipped the last one wins; if none is, the index stays 0.
        for (int i = 0; i < Prefrences.instance.spinnerParent.Length; i++)
        {
            if (Prefrences.instance.spinnerParent[i].GetComponent<Spinner>().getIsEquip())
            {
                selectedIndex = i;
            }
        }
        update_Spinner_Property();
    }

    //Shows the selected spinner and hands its property to the spinner shop
    public void update_Spinner_Property()
    {
        for (int i = 0; i < Prefrences.instance.spinnerParent.Length; i++)
        {
            Prefrences.instance.spinnerParent[i].SetActive(i == selectedIndex);
        }
        Game_Manager.instance.set_selectedSpinnerProperty(Prefrences.instance.spinnerParent[selectedIndex]);
        Spinner spinner = Prefrences.instance.spinnerParent[selectedIndex].GetComponent<Spinner>();
        Game_Manager.instance.Spinner_Property(spinner.getInertial(), spinner.getInertial_next(), spinner.getDamping(), spinner.getDamping_next(), spinner.getCoin(), spinner.getCoin_next(), spinner.getCoinToUpgrade(), spinner.getLevelToUpgrade(), spinner.getIsUnlock(), spinner.getIsEquip());
    }

    public void Next_Btn_Clicked_spinnerShop()
    {
        // At the last spinner, next does nothing; at the first, previous does nothing.
        if (selectedIndex < Prefrences.instance.spinnerParent.Length - 1)
        {
            selectedIndex++;
            update_Spinner_Property();
        }
    }

    public void Previous_Btn_Clicked_spinnerShop()
    {
        if (selectedIndex > 0)
        {
            selectedIndex--;
            update_Spinner_Property();
        }
    }

    public void set_unlock_fidget(int i)
    {
        // i must be a valid index into spinnerParent.
        Prefrences.instance.spinnerParent[i].GetComponent<Spinner>().setIsUnlock(true);
        Prefrences.instance.set_Spinner_Property();
    }

    public void set_isEquiped_false_for_all()
    {
        for (int i = 0; i < Prefrences.instance.spinnerParent.Length; i++)
        {
            Prefrences.instance.spinnerParent[i].GetComponent<Spinner>().setIsEquip(false);
        }
    }
}
