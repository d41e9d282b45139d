/*
 * GameEffectFactory is a GameFactory subclass that adds only an empty public constructor.
 */
using UnityEngine;

public class GameEffectFactory : GameFactory
{
    public GameEffectFactory()
    {
    }
}
