//WT
using Obretix;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Declares no members of its own; everything it offers comes from BaseDetox.
    /// </summary>
    public class DetoxSystem : BaseDetox
    {
       


    }
}
