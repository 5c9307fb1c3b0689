/*
 * Once Controller.can_play is true, spins this wheel about its local x axis at 1000 degrees per
 * second.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Wheels : MonoBehaviour
{
    public Player_Wheels()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Controller.can_play) transform.Rotate(Vector3.right * 1000f * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
