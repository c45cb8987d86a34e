/*
 * Declares an HTTP client over a base Url: each verb takes a controller path, Post and Put send a
 * JSON string, GetFile returns raw bytes, and one Post overload takes a prepared multipart form.
 */
using System.Net.Http;

namespace TorvoDex
{
    public interface IAhoraAPI
    {
        string Url { get; }
        bool Alive();
        object Get(string controller);
        byte[] GetFile(string controller);
        object Post(string controller, string jsonParams);
        object Post_MultipoartFormDataContent(string controller, MultipartFormDataContent form);
        string Get_str(string controller, string lCliemtId);
        object Put(string controller, string jsonParams);
        string Delete(string controller);
    }
}
