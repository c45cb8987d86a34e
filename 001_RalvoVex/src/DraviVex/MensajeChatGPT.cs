/*
 * Holds a message kind and its content and writes them out as a two-property JSON text through
 * Newtonsoft's JObject.
 */
using Newtonsoft.Json.Linq;

namespace DraviVex;
using A = aou.atu;

public class MensajeChatGPT
{
    private string tipo;
    private string contenido;
    public string Tipo
    {
        get { return this.tipo; }
        set { this.tipo = value; }
    }

    public string Contenido
    {
        get { return this.contenido; }
        set { this.contenido = value; }
    }

    public MensajeChatGPT(string tipo, string contenido)
    {
        // Only a tipo equal to A.gf() gets past this check, and any other value, including null or
        // whitespace, throws. The public Tipo setter can still change it afterwards.
        if (String.IsNullOrWhiteSpace(tipo) || tipo != A.gf())
        {
            throw new Exception(A.gG());
        }

        this.Tipo = tipo;
        this.Contenido = contenido;
    }

    public string SerializeJson()
    {
        JObject jObject = new JObject();
        jObject.Add(A.gg(), this.Tipo);
        jObject.Add(A.gH(), this.Contenido);

        return jObject.ToString();
    }
}
