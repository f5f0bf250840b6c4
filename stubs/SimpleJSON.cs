// Stand-in for the SimpleJSON library, which NuGet does not serve: only the members this project
// calls, each handing its work on to Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal JToken m_Token;

        internal JSONNode(JToken token)
        {
            m_Token = token;
        }

        public static JSONNode Parse(string json)
        {
            return Wrap(JToken.Parse(json));
        }

        internal static JSONNode Wrap(JToken token)
        {
            if (token == null)
                return null;
            if (token is JObject)
                return new JSONClass((JObject)token);
            if (token is JArray)
                return new JSONArray((JArray)token);
            return new JSONNode(token);
        }

        // A key the object does not hold reads as null.
        public JSONNode this[string key]
        {
            // A missing key gives a real null here, whereas SimpleJSON gives a placeholder that
            // only compares equal to null, so calling Value on it does not throw.
            get { return Wrap(((JObject)m_Token)[key]); }
            set { ((JObject)m_Token)[key] = value.m_Token; }
        }

        public string Value
        {
            get { return (string)m_Token; }
        }

        public int AsInt
        {
            // Text that is not a number throws here, where SimpleJSON's AsInt gives 0.
            get { return (int)m_Token; }
        }

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        public override string ToString()
        {
            return m_Token.ToString(Formatting.None);
        }

        public static implicit operator JSONNode(string value)
        {
            return new JSONNode(new JValue(value));
        }

        public static implicit operator JSONNode(int value)
        {
            return new JSONNode(new JValue(value));
        }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass() : base(new JObject()) { }

        internal JSONClass(JObject obj) : base(obj) { }
    }

    public class JSONArray : JSONNode
    {
        public JSONArray() : base(new JArray()) { }

        internal JSONArray(JArray array) : base(array) { }

        public int Count
        {
            get { return ((JArray)m_Token).Count; }
        }

        public IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JToken item in (JArray)m_Token)
                    yield return Wrap(item);
            }
        }

        public void Add(JSONNode item)
        {
            ((JArray)m_Token).Add(item.m_Token);
        }
    }
}
