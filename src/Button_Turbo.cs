/*
 * An empty component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Turbo : MonoBehaviour
{
    public Button_Turbo()
    {
    }

    public virtual void Main()
    {
    }
}
