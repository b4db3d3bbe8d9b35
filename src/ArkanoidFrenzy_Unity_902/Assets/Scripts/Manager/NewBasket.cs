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
        if (basket == null)
        {
            basket = new GameObject("newBasket");
            basket.transform.parent = transform;
        }
        return basket;
    }
}
