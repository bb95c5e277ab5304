/*
 * Helpers that create a new empty java.util.Stack and report its size.
 */
namespace valmebex
{
public class StackExtensions : System.Object
{
    public StackExtensions()
    {
    }

    public static java.util.Stack createStack(int capacity) => new java.util.Stack();

    public static int getCount(java.util.Stack stack) => stack.size();
}
}
