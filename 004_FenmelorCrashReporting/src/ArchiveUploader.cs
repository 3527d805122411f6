/*
 * Posts one zipped crash report and its signature to the report server as multipart form data, but
 * only after checking the server's TLS certificate. Upload builds an HttpClient whose certificate
 * callback stores the certificate the server presents in a field. ValidateServerCertificate then
 * opens a connection so that this callback runs, and inspects the stored certificate before any
 * report is sent. Upload returns the server's response body, or null when the certificate check
 * fails or an exception is thrown.
 */
using Serilog;
using Serilog.Core;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Fenmelor.CrashReporting
{
  internal class ArchiveUploader
  {
    private Logger _logger;
    /// <summary>
    /// Written by the TLS callback during a connection and read by ValidateServerCertificate, so it
    /// holds a value only after a request on the client has reached the handshake.
    /// </summary>
    private X509Certificate _serverCertificate;

    public ArchiveUploader(Logger logger)
    {
      _logger = logger;
    }

    public async Task<string> Upload(string url, string filename, byte[] reportData, byte[] signatureData, string uploadedFileKey)
    {
      try
      {
        // ensure that the certificate revocation list (CRL) is verified
        ServicePointManager.CheckCertificateRevocationList = true;

        HttpContent content = new ByteArrayContent(reportData);
        content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/zip");

        using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = KeepServerCertificate }))
        using (MultipartFormDataContent formData = new MultipartFormDataContent())
        {
          Uri serverUri = new Uri(Defines.SERVER_URL);

          // verify if server certificate is valid
          if (!ValidateServerCertificate(serverUri, client))
          {
            _logger.Error("Server certificate could not be verified!");
            return null;
          }

          // The signature bytes are decoded as UTF-8 text and sent as a header on the whole form
          // body rather than as a separate form part.
          formData.Headers.Add("ReportSignature", Encoding.UTF8.GetString(signatureData));
          // The archive becomes the single file part, keyed by uploadedFileKey and carrying the
          // given filename.
          formData.Add(content, uploadedFileKey, filename);

          HttpResponseMessage response = await client.PostAsync(Defines.UPLOAD_URL, formData);
          if (!response.IsSuccessStatusCode)
          {
            _logger.Error("Could not upload file. Error code: {Error}", response.StatusCode);
          }

          // The body is returned even for a non-success status, so callers get the server's reply
          // text in that case; only exceptions and a failed certificate check yield null.
          return await response.Content.ReadAsStringAsync();
        }
      }

      catch (Exception exception)
      {
        _logger.Error("Could not upload dump archive! {Error}", exception.Message);
      }

      return null;
    }

    /// <summary>
    /// Keeps the certificate the server presents and leaves the platform's own TLS check in force.
    /// </summary>
    private bool KeepServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
    {
      _serverCertificate = new X509Certificate2(certificate);
      return errors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Makes a blocking GET first, because the server certificate is known only after a
    /// connection has been made.
    /// </summary>
    private bool ValidateServerCertificate(Uri serverUri, HttpClient client)
    {
      // ensure connection 
      HttpResponseMessage connectionResponse = client.GetAsync(serverUri).Result;

      // Copies the certificate the callback stored during the GET above, so this relies on that
      // GET having gone through the TLS handshake.
      X509Certificate2 certificate = new X509Certificate2(_serverCertificate);

      if (certificate.Verify())
      {
        string hostNameFromCertificate = certificate.GetNameInfo(X509NameType.DnsName, false);
        // Accepts the certificate only when its DNS name ends with the configured suffix; for
        // example, upload.reports.example passes, while an empty name or a name in another domain
        // fails.
        if (!string.IsNullOrEmpty(hostNameFromCertificate) && hostNameFromCertificate.EndsWith(Defines.VALID_CERTIFICATE_CN))
        {
          return true;
        }
      }

      return false;
    }
  }
}
