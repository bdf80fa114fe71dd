/*
 * Creates FTP directories and uploads streams with FtpWebRequest, sending the given credentials
 * with each request.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;


public class FtpManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // ftp 디렉토리 생성
    public bool CreateDirectory(string TargetUrl, string userIdentity, string userPassword)
    {

        try
        {
            FtpWebRequest reqFTP = WebRequest.Create(TargetUrl) as FtpWebRequest;
            if (reqFTP == null)
                return false;
            reqFTP.Method = "MKD";
            reqFTP.Credentials = new NetworkCredential(userIdentity, userPassword);

            FtpWebResponse response = reqFTP.GetResponse() as FtpWebResponse;
            if (response == null)
                return false;
            response.Close();

            return true;

        }
        catch (WebException ex)
        {
            FtpWebResponse response = ex.Response as FtpWebResponse;
            if (response == null)
                return false;
            // A 550 reply to MKD is reported as success, the same as a created directory. Other
            // FTP errors, and failures without an FTP response, return false.
            if ((int)response.StatusCode == 550)
            {
                response.Close();
                return true;
            }


            response.Close();
            return false;
        }
    }

    // ftp 파일 업로드하기
    public bool UploadContent(string TargetUrl, string userIdentity, string userPassword, Stream contentStream, bool passiveMode)
    {
        // Null, empty or unreadable streams are rejected before any request is made.
        if (contentStream == null || contentStream.Length.Equals(0) || !contentStream.CanRead)
            return false;

        FtpWebRequest req = WebRequest.Create(TargetUrl) as FtpWebRequest;
        if (req == null)
            return false;

        req.Credentials = new NetworkCredential(userIdentity, userPassword);
        req.Method = WebRequestMethods.Ftp.UploadFile;
        req.KeepAlive = false;
        req.UsePassive = passiveMode;
        req.UseBinary = true;
        // ContentLength is the whole stream length while reading starts at the current position,
        // so the stream should be at its start.
        req.ContentLength = contentStream.Length;

        var chunkSize = 64000;
        Stream stream = null;

        try
        {
            stream = req.GetRequestStream();

            byte[] chunk;
            int bytesRead;

            // Copies in 64000-byte chunks until Read returns 0. Exceptions while sending are not
            // caught, and the finally block still disposes the request stream.
            while (true)
            {
                chunk = new byte[chunkSize];
                bytesRead = contentStream.Read(chunk, 0, chunk.Length);
                if (bytesRead == 0)
                {
                    break;
                }
                stream.Write(chunk, 0, bytesRead);
            }
        }
        finally
        {
            if (stream != null)
                stream.Dispose();
        }

        FtpWebResponse res = req.GetResponse() as FtpWebResponse;
        if (res == null)
            return false;

        Debug.Log(res.StatusCode.ToString());
        // Only the ClosingData (226) status counts as a finished upload; a failing GetResponse
        // throws out of this method.
        return res.StatusCode.Equals(FtpStatusCode.ClosingData);
    }
}
