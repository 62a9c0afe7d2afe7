/*
 * Wraps an HTTP conversion service for database files. Each public method builds a fresh
 * authenticated HttpClient through CreateClient and streams a file to or from the service.
 * Failures come back as false or an empty string instead of exceptions. There are two workflows.
 * ConvertSQLiteToMdb uploads the file and saves the converted result in one request.
 * ConvertSQLiteToMdbAsync uploads the file and returns an identifier that must later be passed to
 * GetConvertedMdb to download the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using WeltaTix.Classes;

namespace WeltaTix.ConvertMdbSQLiteService
{
    public class ConvertMdbSQLiteServicee : IConvertMdbSQLiteService
    {
        /// <summary>
        /// Holds the base address chosen by the most recent CreateClient call; every client
        /// creation overwrites it, and each client also keeps its own copy as BaseAddress.
        /// </summary>
        private string aBaseAdress;

        /// <summary>
        /// Builds a new client for a single operation, and each caller disposes it with using. Both
        /// the endpoint and the token depend on the Dev_Version setting, so that setting switches
        /// the address and the credentials together.
        /// </summary>
        private HttpClient CreateClient()
        {
            WeltaTix.Classes.Log.Msg("{77C4FE3D-AD32-4B09-8986-0BD8E46ED158}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"=> CreateClient");

            bool Dev_Version;
            // The flag is on only when the setting reads exactly 1; any other value selects the
            // ConvertMdbSQLiteAddress key instead of the development key.
            Dev_Version = CYVEVIASettingsUnit.TMEPAppSettings.Read("Dev_Version", 0, false) == 1;

            if (Dev_Version)
                aBaseAdress = System.Configuration.ConfigurationManager.AppSettings["ConvertMdbSQLiteDevAddress"];
            else
                aBaseAdress = System.Configuration.ConfigurationManager.AppSettings["ConvertMdbSQLiteAddress"];

            // The token is requested with the same flag that picked the address above.
            var access_token = AccessToken.GetToken(Dev_Version);
            var client = new HttpClient();
            client.BaseAddress = new Uri(aBaseAdress);
            // Allows 1800 seconds, that is 30 minutes, per request; a request that runs longer
            // throws TaskCanceledException, which the callers' catch blocks turn into a false or
            // empty result.
            client.Timeout = TimeSpan.FromSeconds(1800);
            // Clearing the defaults first leaves the Bearer authorization as the only default
            // header this client sends with every request.
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", access_token);

            WeltaTix.Classes.Log.Msg("{A6C0C3DB-2076-46F9-9041-38D907B4EEBC}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"<= CreateClient");
            return client;
        }

		/// <summary>
        /// Anropar HTTP endpoint för converttoaccess. Sparar på fil lokalt
        /// Returnerar false om något blev fel, true om det gick bra och sparades.
        /// </summary>
        public async Task<bool> ConvertSQLiteToMdb(string fromDBFilename, string toDBFilename, string dBType)
        {
            // Declared outside the try so the finally block can dispose the response on every exit
            // path, including after an exception.
            HttpResponseMessage aRawResult = null;
            using (var client = CreateClient()) //using sends Dispose which sends close socket connection
            {
                try
                {
                    // FileMode.Open throws if the source file is missing; the catch below turns
                    // that into false.
                    using (var fileStream = new FileStream(fromDBFilename, FileMode.Open))
                    {
                        // The template name travels as a query parameter, while the request body
                        // is the raw bytes of the source file.
                        var aurl = $"{client.BaseAddress}/api/converttoaccess?templateName={dBType}";
                        HttpRequestMessage request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(aurl),
                            Content = new System.Net.Http.StreamContent(fileStream),
                        }; ;
                        // ResponseHeadersRead returns as soon as headers arrive, so the converted
                        // file is streamed to disk below instead of being buffered first. The
                        // source stream is closed only after SendAsync has finished the upload.
                        aRawResult = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead );
                    }
                    if(aRawResult.IsSuccessStatusCode)
					{
						var aResultStream = await aRawResult.Content.ReadAsStreamAsync();
                        using (var stream = aResultStream)
                        using (var fileStream = new FileStream(toDBFilename, FileMode.Create))
                        {
                            // FileMode.Create overwrites any existing destination file, and true
                            // is returned only after CopyTo has written the whole response body.
                            stream.CopyTo(fileStream);
                        }
                        return true;
					}
                    else
                    {
                        // The error body is read synchronously with .Result and only logged; the
                        // caller sees nothing but false.
                        WeltaTix.Classes.Log.Msg("{29285E5F-A674-4422-82C0-0B07B7484F83}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Error in ConvertSQLiteToMdb: {aRawResult.Content.ReadAsStringAsync().Result}");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    WeltaTix.Classes.Log.Msg("{9E4820C2-ECDE-4480-96AB-075BD5AD3F33}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Exception in ConvertSQLiteToMdb: {e.Message}");
                    return false;
                }
                finally
                {
                    if(aRawResult != null)
                        aRawResult.Dispose();
                }
            }
        }

        /// <summary>
        /// Post the file to the ConvertServer. Returns an identifier.
        /// </summary>
        public async Task<string> ConvertSQLiteToMdbAsync(string fromDBFilename, string dBType)
        {
            HttpResponseMessage aRawResult = null;
            using (var client = CreateClient())
            {
                try
                {
                    using (var fileStream = new FileStream(fromDBFilename, FileMode.Open))
                    {
                        var aurl = $"{client.BaseAddress}/api/ConvertToAccessAsync?templateName={dBType}";
                        // Unlike ConvertSQLiteToMdb, the file is not returned here. On success the
                        // response body is read as text and handed back as the identifier for
                        // GetConvertedMdb.
                        aRawResult = await client.PostAsync(aurl, new StreamContent(fileStream));
                    }
                    if (aRawResult.IsSuccessStatusCode)
                    {
                        string aIdentifier = await aRawResult.Content.ReadAsStringAsync();
                        return aIdentifier;
                    }
                    else
                    {
                        WeltaTix.Classes.Log.Msg("{828D071E-7423-43AE-B19C-2D6C1561DBA9}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Error in ConvertSQLiteToMdbAsync: {aRawResult.Content.ReadAsStringAsync().Result}");
                        // The empty string is the failure signal, so callers must check for it
                        // before passing the value to GetConvertedMdb.
                        return "";
                    }
                }
                catch (Exception e)
                {
                    WeltaTix.Classes.Log.Msg("{D40CDC3A-3AFA-43A2-9ADE-F8C7A3AADF85}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Exception in ConvertSQLiteToMdbAsync: {e.Message}");
                    return "";
                }
                finally
                {
                    if (aRawResult != null)
                        aRawResult.Dispose();
                }
            }
        }

        /// <summary>
        /// Hämtar den konverterade filen.
        /// Returnerar false om något blev fel, true om det gick bra med spara.
        /// </summary>
        public async Task<bool> GetConvertedMdb(string identifier, string toDBFilename)
        {
            // The outer try exists so the exit log line is written on every return path, whether
            // success, error status or exception.
            try
            {
                using (var client = CreateClient())
                {
                    try
                    {
                        // The identifier from ConvertSQLiteToMdbAsync is sent as the fileName
                        // query value to fetch the converted file.
                        var aurl = $"{client.BaseAddress}/api/ConvertToSqliteAsync?fileName={identifier}";

                        WeltaTix.Classes.Log.Msg("{60E54234-D48A-499D-84CE-F98CAE659D13}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"=> GetConvertedMdb url :{aurl}");

                        // Headers-only completion lets the download be streamed straight into
                        // toDBFilename, as in ConvertSQLiteToMdb.
                        var aRawResult = await client.GetAsync(aurl, HttpCompletionOption.ResponseHeadersRead);
                        if (aRawResult.IsSuccessStatusCode)
                        {
                            var aResultStream = await aRawResult.Content.ReadAsStreamAsync();
                            using (var stream = aResultStream)
                            using (var fileStream = new FileStream(toDBFilename, FileMode.Create))
                            {
                                stream.CopyTo(fileStream);
                            }
                            return true;
                        }
                        else
                        {
                            WeltaTix.Classes.Log.Msg("{4EC1B291-F98E-41BB-9063-ECCF5A1C392C}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Error in GetConvertedMdb {aRawResult.Content.ReadAsStringAsync().Result}");
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        WeltaTix.Classes.Log.Msg("{820A085C-628A-4249-B835-7D2AB3408B6A}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"Exception in GetConvertedMdb: {e.Message}");
                        return false;
                    }
                }
            }
            finally
            {
                WeltaTix.Classes.Log.Msg("{60E54234-D48A-499D-84CE-F98CAE659D13}", LogNetUnit.TLogLevel.llDebug, LogNetUnit.TLogType.Debug, $"<= GetConvertedMdb Finallyzation");
            }
        }
    }
}
