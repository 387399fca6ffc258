// Stand-in for the JSONObject library: the members Tracker and TrackInfoBase use, handing on to
// System.Text.Json. MiniJSON stands here as the namespace alone (a namespace needs a type to exist in
// the assembly): nothing in it is called.
using System.Text.Json.Nodes;

namespace MiniJSON { static class Json { } }

public class JSONObject
{
	public enum Type { OBJECT }

	readonly JsonObject _node = new JsonObject();

	public JSONObject(Type type) { }

	public void AddField(string name, string value) { _node[name] = value; }
	public void AddField(string name, int value) { _node[name] = value; }
	public void AddField(string name, JSONObject value) { _node[name] = JsonNode.Parse(value.print()); }

	public string print() { return _node.ToJsonString(); }
}
