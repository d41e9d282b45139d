/*
 * Declares GameDesignTool, an empty class that derives from nothing and has no members.
 */
using UnityEngine;

public class GameDesignTool
{
    
}
