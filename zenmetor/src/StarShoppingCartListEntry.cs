/*
 * Records whether a cart entry is still selected for purchase and holds the purchase it stands
 * for.
 */
using UnityEngine;

class StarShoppingCartListEntry : MonoBehaviour
{
    private bool inCart = false;
    
    public StarShopWindow.Purchase purchase;

    public void SetInCart(bool newInCart)
    {
        inCart = newInCart;
    }

    public bool InCart()
    {
        return inCart;
    }

	void Start () 
    {
	}
	
	void Update () 
    {
	}
}
