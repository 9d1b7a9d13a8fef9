/*
 * Holds a UITexture field; its constructor sets nothing.
 */
using UnityEngine;
using Random = System.Random;

public class Cloud
{
    private UITexture m_Texture;

    public Cloud()
    {
    }
}
