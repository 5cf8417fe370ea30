// Stand-in for the WebDAVClient package (not served by the package registry), written from what
// DavUpdater calls: it lists a WebDAV folder with PROPFIND and downloads a file with GET, over
// HTTP with basic authentication.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using WebDAVClient.Model;

namespace WebDAVClient
{
    /// <summary>
    /// A WebDAV client for one folder: Server and Port give the host, BasePath the folder.
    /// </summary>
    public class Client
    {
        private static readonly XNamespace Dav = "DAV:";
        private readonly HttpClient _http = new HttpClient();

        public string Server { get; set; }
        public int Port { get; set; }
        public string BasePath { get; set; }

        public Client(NetworkCredential credential)
        {
            var token = Encoding.UTF8.GetBytes($"{credential.UserName}:{credential.Password}");
            _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(token));
        }

        /// <summary>
        /// Lists the entries of BasePath (PROPFIND, Depth 1); a failed request fails the task.
        /// </summary>
        public async Task<IEnumerable<Item>> List()
        {
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), Url(BasePath));
            request.Headers.Add("Depth", "1");
            using (var response = await _http.SendAsync(request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var reply = XDocument.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                return reply.Descendants(Dav + "response").Select(entry => new Item
                {
                    DisplayName = (string)entry.Descendants(Dav + "displayname").FirstOrDefault()
                        ?? Uri.UnescapeDataString(((string)entry.Element(Dav + "href")).TrimEnd('/').Split('/').Last())
                }).ToList();
            }
        }

        /// <summary>
        /// Downloads the file of that name in BasePath (GET); a failed request fails the task.
        /// </summary>
        public async Task<Stream> Download(string name)
        {
            var response = await _http.GetAsync(Url(BasePath.TrimEnd('/') + "/" + name)).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        private Uri Url(string path) => new UriBuilder(Server) { Port = Port, Path = path }.Uri;
    }
}

namespace WebDAVClient.Model
{
    /// <summary>
    /// One entry of a listed folder.
    /// </summary>
    public class Item
    {
        public string DisplayName { get; set; }
    }
}
