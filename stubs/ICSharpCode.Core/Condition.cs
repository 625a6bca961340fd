// Stand-in for ICSharpCode.Core's Condition and IConditionEvaluator: only what the program calls.
namespace ICSharpCode.Core
{
    /// <summary>
    /// The condition handed to an evaluator; the program's evaluators read nothing from it.
    /// </summary>
    public class Condition
    {
    }

    public interface IConditionEvaluator
    {
        bool IsValid(object owner, Condition condition);
    }
}
