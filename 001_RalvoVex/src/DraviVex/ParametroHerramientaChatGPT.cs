/*
 * Carries one parameter's id, type, default, value and the Bloqueado and Requerido flags as
 * independent get/set properties.
 */
namespace DraviVex;

public class ParametroHerramientaChatGPT
{
    private string id;
    private string valorDefecto;
    /// <summary>
    /// Both booleans start false. No setter consults another property, so Valor is stored without
    /// looking at ValorDefecto, Tipo or Bloqueado.
    /// </summary>
    private bool bloqueado;
    private bool requerido;
    private string tipo;
    private string valor;

    public string IdParametro
    {
        get { return this.id; }
        set { this.id = value; }
    }

    public string ValorDefecto
    {
        get { return this.valorDefecto; }
        set { this.valorDefecto = value; }
    }

    public bool Bloqueado
    {
        get { return this.bloqueado; }
        set { this.bloqueado = value; }
    }

    public bool Requerido
    {
        get { return requerido; }
        set { requerido = value; }
    }

    public string Tipo
    {
        get { return this.tipo; }
        set { this.tipo = value; }
    }

    public string Valor
    {
        get { return this.valor; }
        set { this.valor = value; }
    }
}
