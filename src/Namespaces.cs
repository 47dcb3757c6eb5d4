// Namespaces that using directives name and that hold nothing in this part of the program.
namespace NORDEVEX.Entities { }
namespace NORDEVEX.HybridAnimation { }
namespace NORDEVEX.Settings { }
namespace NORDEVEX.PowerupExtension { }
namespace NORDEVEX.Map { }
namespace DataUtils { }

namespace NORDEVEX
{
    public static class PowerUpUtility { }
}

namespace NORDEVEX.Collector
{
    public class Condition { }
}
