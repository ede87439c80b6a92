/*
 * Two tab placement states, with Dock numbered 0 and Float numbered 1.
 */
namespace EVRALIX.EE
{
    public enum TabMode { Dock, Float };
}
