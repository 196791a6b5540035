// Stand-in for an inspector plug-in (Sirenix.OdinInspector): the game only names its namespace,
// and a namespace is only seen from another assembly when it holds a type, so it holds one
// attribute that nothing uses.
namespace Sirenix.OdinInspector
{
    public class ShowInInspectorAttribute : System.Attribute { }
}
