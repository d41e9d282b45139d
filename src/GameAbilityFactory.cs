/*
 * GameAbilityFactory is a GameFactory subclass that adds only an empty public constructor.
 */
using UnityEngine;

public class GameAbilityFactory : GameFactory
{
    public GameAbilityFactory()
    {
    }
}
