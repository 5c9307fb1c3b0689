/*
 * Shows only the shop model whose number equals Shop.player_object and hides the rest, so a
 * player_object of 1 shows @object[0].
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Object_Preview : MonoBehaviour
{
    // The shop's models, numbered from 1 like Shop.player_object.
    public GameObject[] @object;

    public Player_Object_Preview()
    {
    }

    public virtual void Player_Object_Update()
    {
        for (int i = 0; i < @object.Length; i++) @object[i].SetActive(i + 1 == Shop.player_object);
    }

    public virtual void Main()
    {
    }
}
