/*
 * Holds a method name and a list of string parameters, serialized together as one JSON object with
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraviVex.Otros
{
    public class DatosObjetoEnviarTF
    {
        public string Method { get; set; }
        public List<string> Parametros { get; set; } = new();
        public string SerializeObject()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
