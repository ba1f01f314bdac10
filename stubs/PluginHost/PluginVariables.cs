// Stand-in for the host program's plug-in variables: values the host knows when an action runs
// (an alarm's time, say), each standing in an action's configuration as the token <Name>.
using System.Collections.Generic;
using System.Linq;

namespace PluginSupport.PluginVariables
{
    /// <summary>
    /// A named value and the token that stands for it in a message.
    /// </summary>
    public class PluginVariable
    {
        public PluginVariable(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public string Token
        {
            get { return "<" + Name + ">"; }
        }

        /// <summary>
        /// Puts the value in place of each token in the message.
        /// </summary>
        public string Parse(string message)
        {
            return message.Replace(Token, Value);
        }
    }

    public static class PluginVariableHelper
    {
        /// <summary>
        /// Makes variables from the host's name to value dictionary.
        /// </summary>
        public static List<PluginVariable> Convert(Dictionary<string, string> variables)
        {
            return variables.Select(pair => new PluginVariable(pair.Key, pair.Value)).ToList();
        }

        /// <summary>
        /// The variables whose token stands in the message.
        /// </summary>
        public static IEnumerable<PluginVariable> ExtractPluginVariablesFromMessage(IEnumerable<PluginVariable> variables, string message)
        {
            return variables.Where(variable => message.Contains(variable.Token));
        }
    }
}
