/*
 * Encrypts and decrypts data with Rijndael using a key built from a constant string, with the same
 * bytes passed as key and IV. File methods work on a set of up to five copies: the given path and
 * variants with 1 to 4 inserted before ".bin", such as save.bin, save1.bin through save4.bin.
 * EncryptMemStream writes to the first missing or the oldest copy. Decrypt2MemStream(string) and
 * FindLatestDecryptableFile read the newest copy, deleting any copy that fails and recursing until
 * one works or none remain. Byte-array methods apply the same cipher in memory, and file errors
 * are logged through the level manager.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class EncryptSteam : MonoBehaviour
{
    /// <summary>
    /// The UTF-16 bytes of this string serve as both key and IV in every method, so data decrypts
    /// only with the same string, and its encoded length must suit both roles.
    /// </summary>
    private const string EncryptKey = "CHANGEME";

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// EncryptMemStream encrypts a memory stream and writes it 
    /// to the output file; with TempFile it writes to the first 
    /// missing or the oldest of the numbered copies
    /// </summary>
    /// <param name="memStream">data to encrypt</param>
    /// <param name="outputFile">file to write</param>
    /// <param name="TempFile">rotate through numbered copies</param>
    public static void EncryptMemStream(System.IO.MemoryStream memStream, string outputFile, bool TempFile = true)
    {
        // An empty stream writes nothing and leaves existing copies untouched.
        if (memStream.Length == 0)
        {
            return;
        }
        try
        {
            if (TempFile)
            {
                // Starts from the base file's write time, and a missing base file is picked at i =
                // 0. Each existing copy strictly older than the best so far becomes the target,
                // but the first missing copy wins at once. For example, base at t=10, copy 1 at
                // t=9 and copy 2 missing gives copy 2.
                DateTime fileDate = File.GetLastWriteTime(outputFile);

                string tempOutputFile = outputFile;
                for (int i = 0; i < 5; ++i)
                {
                    string subOutFile = tempOutputFile;
                    if (i != 0)
                    {
                        // Replace changes every ".bin" in the path; a path without ".bin" makes
                        // all five candidates the same file.
                        subOutFile = tempOutputFile.Replace(".bin", i.ToString() + ".bin");
                    }
                    if (!File.Exists(subOutFile))
                    {
                        outputFile = subOutFile;
                        break;
                    }
                    else
                    {
                        DateTime tempTime = File.GetLastWriteTime(subOutFile);
                        if (tempTime < fileDate)
                        {
                            fileDate = tempTime;
                            outputFile = subOutFile;
                        }
                    }
                }
            }

            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] key = UE.GetBytes(EncryptKey);
            // Ciphertext goes to a "_Temp.bin" file first, so save2.bin uses save2_Temp.bin. The
            // target is recreated only after encryption has finished.
            string decouputFile = outputFile.Replace(".bin", "_Temp.bin");
            FileStream fout = new FileStream(decouputFile, FileMode.Create);
            RijndaelManaged RMCrypto = new RijndaelManaged();
            CryptoStream cs = new CryptoStream(fout, RMCrypto.CreateEncryptor(key, key), CryptoStreamMode.Write);

            // Rewinds so the whole stream is encrypted, whatever position the caller left it at.
            memStream.Seek(0, SeekOrigin.Begin);
            int data;

            while ((data = memStream.ReadByte()) != -1)
            {
                cs.WriteByte((byte)data);
            }

            cs.Flush();
            fout.Flush();
            // Closing the CryptoStream writes the final padded block, which must happen before the
            // temp file is read back below.
            cs.Close();
            fout.Close();

            FileStream sourceStream = null;

            sourceStream = new FileStream(decouputFile, FileMode.Open);
            // The whole temp file is read into one array and written to the target in one call. An
            // empty temp file leaves the target unwritten, but the temp file is still deleted.
            if (sourceStream.Length > 0)
            {
                byte[] tempByteData = new byte[(int)sourceStream.Length];
                sourceStream.Read(tempByteData, 0, (int)sourceStream.Length);


                FileStream tempOutFile = new FileStream(outputFile, FileMode.Create);
                tempOutFile.SetLength((int)sourceStream.Length);
                tempOutFile.Write(tempByteData, 0, (int)sourceStream.Length);
                tempOutFile.Flush();
                tempOutFile.Close();

            }

            sourceStream.Flush();
            sourceStream.Close();

            File.Delete(decouputFile);
        }
        catch (System.NullReferenceException re)
        {
            GlobalData.GetLevelManager().LogFile(re.ToString());
        }
        catch (System.ArgumentNullException are)
        {
            GlobalData.GetLevelManager().LogFile(are.ToString());
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
    }



    /// <summary>
    /// Decrypt2MemStream decrypts the newest of the numbered 
    /// copies into a memory stream; a copy that fails is 
    /// deleted and the next one is tried
    /// </summary>
    /// <param name="inputFile"></param>
    public static MemoryStream Decrypt2MemStream(string inputFile)
    {
        // Kept so each retry scans all five copies from the base name again.
        string originalInputFile = inputFile;

        DateTime fileDate;
        // Starts at DateTime's minimum, so any existing copy is newer; on equal times the
        // lower-numbered copy stays chosen.
        fileDate = new DateTime();

        bool bFileExist = false;
        for (int i = 0; i < 5; i++)
        {
            string subInputFile = originalInputFile;
            if (i > 0)
            {
                subInputFile = originalInputFile.Replace(".bin", i.ToString() + ".bin");
            }

            if (File.Exists(subInputFile))
            {
                DateTime tempTime = File.GetLastWriteTime(subInputFile);
                if (tempTime > fileDate)
                {
                    fileDate = tempTime;
                    inputFile = subInputFile;
                    bFileExist = true;
                }

            }
        }

        if (!bFileExist)
        {
            // Returns null when no copy exists at all.
            return null;
        }

        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        FileStream orgFile = null;
        try
        {
            // An exception of any type here takes the same log, delete and retry path.
            orgFile = new FileStream(inputFile, FileMode.Open);
        }
        catch (System.NullReferenceException re)
        {
            GlobalData.GetLevelManager().LogFile(re.ToString());

            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            // The unreadable copy is deleted before recursing, so the next call picks the next
            // newest. The recursion ends with a decrypted stream, or with null once no copies are
            // left.
            File.Delete(inputFile);

            return Decrypt2MemStream(originalInputFile);


        }
        catch (System.ArgumentNullException are)
        {
            GlobalData.GetLevelManager().LogFile(are.ToString());
            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            File.Delete(inputFile);
            return Decrypt2MemStream(originalInputFile);
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            File.Delete(inputFile);
            return Decrypt2MemStream(originalInputFile);
        }

        RijndaelManaged RM = new RijndaelManaged();
        CryptoStream cs = new CryptoStream(orgFile, RM.CreateDecryptor(key, key), CryptoStreamMode.Read);

        MemoryStream msDecrypt = new MemoryStream();


        try
        {
            int data;
            // A wrong key or damaged padding surfaces while the last block is read and lands in
            // the general catch, which also deletes the copy and retries.
            while ((data = cs.ReadByte()) != -1)
            {
                msDecrypt.WriteByte((byte)data);
            }
        }
        catch (System.NullReferenceException re)
        {
            GlobalData.GetLevelManager().LogFile(re.ToString());
            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return Decrypt2MemStream(originalInputFile);
        }
        catch (System.ArgumentNullException are)
        {
            GlobalData.GetLevelManager().LogFile(are.ToString());

            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return Decrypt2MemStream(originalInputFile);
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return Decrypt2MemStream(originalInputFile);
        }
        cs.Flush();
        orgFile.Flush();
        cs.Close();
        orgFile.Close();

        // The stream is returned with Position at its end, so callers must rewind it before
        // reading.
        return msDecrypt;
    }

    ////////////////////////////////////////////////////////////
    /// <summary>
    /// Decrypt2MemStream2 decrypts an encrypted file 
    /// into a memory stream
    /// </summary>
    /// <param name="inputFile"></param>
    public static MemoryStream Decrypt2MemStream2(string inputFile)
    {
        // Decrypts exactly the named file with no copy rotation; on failure it logs, returns null
        // and keeps the file.
        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        FileStream orgFile = null;
        try
        {
            orgFile = new FileStream(inputFile, FileMode.Open);
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
            return null;
        }


        RijndaelManaged RM = new RijndaelManaged();
        CryptoStream cs = new CryptoStream(orgFile, RM.CreateDecryptor(key, key), CryptoStreamMode.Read);

        MemoryStream msDecrypt = new MemoryStream();


        try
        {
            int data;
            while ((data = cs.ReadByte()) != -1)
            {
                msDecrypt.WriteByte((byte)data);
            }
        }

        catch (System.Exception e)
        {
            // A failed decryption closes both streams and returns null without deleting the file.
            GlobalData.GetLevelManager().LogFile(e.ToString());
            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();
            return null;
        }

        cs.Flush();
        orgFile.Flush();
        cs.Close();
        orgFile.Close();
        return msDecrypt;
    }

    /// <summary>
    /// Decrypts an array in memory and returns the plaintext; exceptions such as bad padding
    /// propagate to the caller.
    /// </summary>
    public static byte[] Decrypt2byte(byte[] input)
    {

        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        RijndaelManaged RM = new RijndaelManaged();
        MemoryStream memoryStream = new MemoryStream(input);


        CryptoStream cs = new CryptoStream(memoryStream, RM.CreateDecryptor(key, key), CryptoStreamMode.Read);

        System.Collections.Generic.List<byte> memSteram = new System.Collections.Generic.List<byte>();
        int data;
        // Reads one decrypted byte at a time into a list, then copies the list into an array of
        // the exact length.
        while ((data = cs.ReadByte()) != -1)
        {
            memSteram.Add((byte)data);
        }

        byte[] result = new byte[memSteram.Count];
        for (int i = 0; i < memSteram.Count; i++)
        {
            result[i] = memSteram[i];
        }

        return result;
    }



    /// <summary>
    /// Returns true when any of the five copies exists.
    /// </summary>
    public static bool FindEncryptFile(string inputFile)
    {
        bool bFileExist = false;
        for (int i = 0; i < 5; ++i)
        {
            string subInputFile = inputFile;
            if (i > 0)
            {
                subInputFile = inputFile.Replace(".bin", i.ToString() + ".bin");
            }
            if (File.Exists(subInputFile))
            {
                bFileExist = true;
            }
        }

        return bFileExist;

    }

    /// <summary>
    /// Deletes every existing copy among the five paths.
    /// </summary>
    public static void DeleteEncryptFile(string inputFile)
    {
        for (int i = 0; i < 5; ++i)
        {
            string subInputFile = inputFile;
            if (i > 0)
            {
                subInputFile = inputFile.Replace(".bin", i.ToString() + ".bin");
            }
            if (File.Exists(subInputFile))
            {
                File.Delete(subInputFile);
            }
        }
    }

    /// <summary>
    /// Uses the same selection, deletion and retry as Decrypt2MemStream(string), but returns the
    /// path of the newest copy that decrypts fully, or null when none does. The decrypted bytes are
    /// discarded.
    /// </summary>
    public static string FindLatestDecryptableFile(string inputFile)
    {
        string originalFileName = inputFile;

        DateTime fileDate;
        fileDate = new DateTime();

        bool bFileExist = false;
        for (int i = 0; i < 5; i++)
        {
            string subInputFile = originalFileName;
            if (i > 0)
            {
                subInputFile = originalFileName.Replace(".bin", i.ToString() + ".bin");
            }

            if (File.Exists(subInputFile))
            {
                DateTime tempTime = File.GetLastWriteTime(subInputFile);
                if (tempTime > fileDate)
                {
                    fileDate = tempTime;
                    inputFile = subInputFile;
                    bFileExist = true;
                }
            }
        }

        if (!bFileExist)
        {
            return null;
        }

        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        FileStream orgFile = null;
        try
        {
            orgFile = new FileStream(inputFile, FileMode.Open);
        }
        catch (System.NullReferenceException re)
        {
            GlobalData.GetLevelManager().LogFile(re.ToString());

            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            File.Delete(inputFile);

            return FindLatestDecryptableFile(originalFileName);


        }
        catch (System.ArgumentNullException are)
        {
            GlobalData.GetLevelManager().LogFile(are.ToString());
            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            File.Delete(inputFile);
            return FindLatestDecryptableFile(originalFileName);
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
            if (orgFile != null)
            {
                orgFile.Flush();
                orgFile.Close();
            }
            File.Delete(inputFile);
            return FindLatestDecryptableFile(originalFileName);
        }

        RijndaelManaged RM = new RijndaelManaged();
        CryptoStream cs = new CryptoStream(orgFile, RM.CreateDecryptor(key, key), CryptoStreamMode.Read);

        MemoryStream msDecrypt = new MemoryStream();


        try
        {
            int data;
            while ((data = cs.ReadByte()) != -1)
            {
                msDecrypt.WriteByte((byte)data);
            }
        }
        catch (System.NullReferenceException re)
        {
            GlobalData.GetLevelManager().LogFile(re.ToString());
            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return FindLatestDecryptableFile(originalFileName);
        }
        catch (System.ArgumentNullException are)
        {
            GlobalData.GetLevelManager().LogFile(are.ToString());

            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return FindLatestDecryptableFile(originalFileName);
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
            cs.Flush();
            orgFile.Flush();
            cs.Close();
            orgFile.Close();

            File.Delete(inputFile);
            return FindLatestDecryptableFile(originalFileName);
        }
        cs.Flush();
        orgFile.Flush();
        cs.Close();
        orgFile.Close();
        msDecrypt.Close();

        return inputFile;
    }


    /// <summary>
    /// Reads the named file's raw bytes into a MemoryStream positioned at 0, without decrypting
    /// them or checking other copies.
    /// </summary>
    public static MemoryStream FindLatestDecryptableFile2(string inputFile)
    {
        MemoryStream returnValue = null;

        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        FileStream orgFile = null;
        try
        {
            orgFile = new FileStream(inputFile, FileMode.Open);
            byte[] tempStream;
            tempStream = new byte[(int)orgFile.Length];
            orgFile.Read(tempStream, 0, (int)orgFile.Length);
            returnValue = new MemoryStream(tempStream);
        }
        catch (System.Exception e)
        {
            // Errors are logged and swallowed, so the method returns null, and the finally block
            // closes the file in every case.
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
        finally
        {
            if (orgFile != null)
            {
                orgFile.Close();
            }
        }

        return returnValue;
    }

    ////////////////////////////////////////////////////////////
    /// <summary>
    /// Decrypt2MemStream decrypts encrypted data 
    /// into a memory stream
    /// </summary>
    /// <param name="inputData"></param>
    public static MemoryStream Decrypt2MemStream(byte[] inputData)
    {
        // Has no catch, so bad input throws to the caller, and the result is left positioned at
        // its end.
        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        RijndaelManaged RM = new RijndaelManaged();
        MemoryStream memoryStream = new MemoryStream(inputData);


        CryptoStream cs = new CryptoStream(memoryStream, RM.CreateDecryptor(key, key), CryptoStreamMode.Read);

        MemoryStream msDecrypt = new MemoryStream();


        int data;
        while ((data = cs.ReadByte()) != -1)
        {
            msDecrypt.WriteByte((byte)data);
        }
        return msDecrypt;
    }

    /// <summary>
    /// Decrypts by writing through the decryptor. FlushFinalBlock must run before the length is
    /// read, or the last block and the padding removal are missing.
    /// </summary>
    public static byte[] Decrypt2MemStream2(byte[] inputData)
    {
        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        RijndaelManaged RM = new RijndaelManaged();
        MemoryStream memoryStream = new MemoryStream();


        CryptoStream cs = new CryptoStream(memoryStream, RM.CreateDecryptor(key, key), CryptoStreamMode.Write);
        cs.Write(inputData, 0, inputData.Length);
        cs.FlushFinalBlock();

        // Rewinds the output so Read copies from the start.
        memoryStream.Position = 0;

        byte[] result = new byte[memoryStream.Length];

        memoryStream.Read(result, 0, (int)memoryStream.Length);


        // Closing the CryptoStream also closes memoryStream, which is why the result is read out
        // first.
        cs.Close();
        memoryStream.Close();

        return result;
    }

    /// <summary>
    /// Encrypts an array in memory with PKCS7 padding to whole 16-byte blocks: 20 input bytes give
    /// 32, and 32 give 48 because a full padding block is added.
    /// </summary>
    public static byte[] EncryptMemStream(byte[] inputData)
    {
        UnicodeEncoding UE = new UnicodeEncoding();
        byte[] key = UE.GetBytes(EncryptKey);

        RijndaelManaged RM = new RijndaelManaged();
        MemoryStream memoryStream = new MemoryStream();


        CryptoStream cs = new CryptoStream(memoryStream, RM.CreateEncryptor(key, key), CryptoStreamMode.Write);
        cs.Write(inputData, 0, inputData.Length);
        cs.FlushFinalBlock();

        memoryStream.Position = 0;

        byte[] result = new byte[memoryStream.Length];

        memoryStream.Read(result, 0, (int)memoryStream.Length);


        cs.Close();
        memoryStream.Close();

        return result;
    }
}
