using UnityEngine;

// Extra basket shown while a multiplier ("double") mode is on.
public class NewBasket : MonoBehaviourSingleton<NewBasket>
{
    public GameObject basket;

    public void ShowBasket()
    {
        Basket().SetActive(true);
    }

    public void HideBasket()
    {
        Basket().SetActive(false);
    }

    GameObject Basket()
    {
        return basket != null ? basket : transform.GetChild(0).gameObject;
    }
}
