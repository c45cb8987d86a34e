/*
 * Plain holder for a tool call id, a name and a parameter list. Nothing here sets or checks them,
 * so Parametros stays null until it is assigned.
 */
namespace DraviVex;

public class HerramientaChatGPT
{
    private string tool_call_id;
    private string name;
    private List<ParametroHerramientaChatGPT> parametros; 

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

    public List<ParametroHerramientaChatGPT> Parametros
    {
        get { return this.parametros; }
        set { this.parametros = value; }
    }
}
