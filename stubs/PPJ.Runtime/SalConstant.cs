// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalConstant, SAL's predefined constants used by the code.
namespace Pelsaria.PPJ.Runtime
{
    public static class SalConstant
    {
        public const string cmcCrLf = "\r\n";
    }
}
