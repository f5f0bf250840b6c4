using SimpleJSON;

namespace CommonUtils
{
    /// <summary>
    /// Command builds one request to the service: a JSON object with its name under "Command".
    /// </summary>
    public class Command
    {
        JSONClass m_Command;

        public Command(string name, JSONClass parms)
        {
            m_Command = parms != null ? parms : new JSONClass();
            m_Command["Command"] = name;
        }

        public void AddKey(string key, string value)
        {
            m_Command[key] = value;
        }

        public void AddKey(string key, int value)
        {
            m_Command[key] = value;
        }

        // The whole object as one line of JSON.
        public string GetResult()
        {
            return m_Command.ToString();
        }
    }
}
