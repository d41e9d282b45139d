/*
 * GameFactory is a base class that gives subclasses a protected object list, and no code here
 * fills that list.
 */
using System.Collections.Generic;

public class GameFactory
{
    protected List<object> registerFactories;
}
