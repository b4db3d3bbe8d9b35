using UnityEngine;

// Extra basket shown while a multiplier ("double") mode is on.
public class NewBasket : MonoBehaviourSingleton<NewBasket>
{
    public GameObject basket;

    public void ShowBasket()
    {
        // basket is dereferenced unchecked, so it must be assigned in the Inspector.
        basket.SetActive(true);
    }

    public void HideBasket()
    {
        basket.SetActive(false);
    }
}
