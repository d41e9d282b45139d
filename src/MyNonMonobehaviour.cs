/// <summary>
/// Base of plain serialized settings objects such as ClipBounce: not a component, it only carries
/// its subclass' fields.
/// </summary>
[System.Serializable]
public class MyNonMonobehaviour
{
}
