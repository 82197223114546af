/*
 * An internal class in the Activation namespace with no members.
 */
namespace Activation
{
    internal class ActivationHelper
    {
    }
}
