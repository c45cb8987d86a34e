
/*
 * Builds a five-property JSON text. Method and role are fixed at construction from A.gj() and
 * A.gK() and have no setters, while content, tool call id and name are settable.
 */
namespace DraviVex;
using A = aou.atu;

public class RespuestaHerramientaChatGPT
{
    readonly string method = A.gj();
    readonly string role = A.gK();
    private string content;
    private string tool_call_id;
    private string name;

    public string Method
    {
        get { return this.method; }
    }

    public string Role
    {
        get { return this.role; }
    }

    public string Content
    {
        get { return this.content; }
        set { this.content = value; }
    }

    public string ToolId
    {
        get { return this.tool_call_id; }
        set { this.tool_call_id = value; }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    /// <summary>
    /// Every key is written even when its value is null, with the null converted to a JSON null.
    /// Content uses the same A.gH() key that MensajeChatGPT uses for its content.
    /// </summary>
    public string SerializeJson()
    {
        Newtonsoft.Json.Linq.JObject jObject = new Newtonsoft.Json.Linq.JObject();
        jObject.Add(A.gh(), Method);
        jObject.Add(A.gI(), Role);
        jObject.Add(A.gH(), Content);
        jObject.Add(A.gi(), ToolId);
        jObject.Add(A.gJ(), Name);

        return jObject.ToString();
    }
}
