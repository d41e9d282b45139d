/*
 * GameSoundFactory is a GameFactory subclass whose constructor only calls the base constructor.
 */
using UnityEngine;

public class GameSoundFactory : GameFactory
{
    public GameSoundFactory() : base()
    {
    }
}
