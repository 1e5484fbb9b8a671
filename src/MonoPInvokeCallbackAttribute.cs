/// <summary>
/// Attribute marking native callback methods; the constructor ignores its argument.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}
