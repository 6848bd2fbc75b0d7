// Named by the using lines of GENERALCSNG.cs and _System_Var.cs; nothing of it is used.
namespace Messagehandler_5002036744
{
}
