// Stand-in for ICSharpCode.Core's AbstractCommand: only the members that the program calls.
namespace ICSharpCode.Core
{
    /// <summary>
    /// A command run from a menu item or a toolbar button; Owner is the item that ran it.
    /// </summary>
    public abstract class AbstractCommand
    {
        public object Owner { get; set; }

        public abstract void Run();
    }
}
