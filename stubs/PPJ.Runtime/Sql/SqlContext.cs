// Stand-in for the runtime library (Pelsaria.PPJ.Runtime.Sql): SqlContext, the other name under which code opens a bind scope.
namespace Pelsaria.PPJ.Runtime.Sql
{
    public class SqlContext : SalContext
    {
        public SqlContext(object locals) : base(null, locals) { }
        public SqlContext(object owner, object locals) : base(owner, locals) { }
    }
}
