/*
 * Holds one router's host, backup file name, and logon and enable passwords as TripleDES-encrypted
 * bytes, which are decrypted on demand with the provider it is given. Equality, hashing and
 * ordering all use HostAddress only. serialize writes the encrypted bytes as code page 1252 text,
 * the same form ReadConfig passes back into the five-argument constructor.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace SharedClasses
{
	public class Router: System.IComparable
	{
		private byte[] Logon_Password;
		private byte[] Enable_Password;
		private int Router_Key;
		private string Host_Address;
		private string Backup_Name;
		private TripleDESCryptoServiceProvider myProvider;
		
		public Router(TripleDESCryptoServiceProvider mp)
		{
			myProvider = mp;
		}

		/// <summary>
		/// lp and ep are already encrypted; converting them through code page 1252 restores the
		/// original bytes without encrypting them again.
		/// </summary>
		public Router(string ha, string lp, string ep, string bn,  TripleDESCryptoServiceProvider mp)
		{
			Host_Address = ha;
			Logon_Password = Encoding.GetEncoding(1252).GetBytes(lp);
			Enable_Password = Encoding.GetEncoding(1252).GetBytes(ep);
			Backup_Name = bn;
			myProvider = mp;
		}

		public string getEnablePassword()
		{
			return DecryptPassword(Enable_Password);
		}
		
		public string getLogonPassword()
		{
			return DecryptPassword(Logon_Password);
		}
		
		public int CompareTo(object obj)
		{
			return this.HostAddress.CompareTo(((Router)obj).HostAddress);
		}

		public void setEnablePassword(string password)
		{
			Enable_Password = EncryptPassword(password);
		}
		
		public void setLogonPassword(string password)
		{
			Logon_Password = EncryptPassword(password);
		}
		
		public override int GetHashCode()
		{
			return this.HostAddress.GetHashCode();
		}
		
		/// <summary>
		/// Two routers with the same host are equal even if their passwords differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(!(obj is Router))
			{
				return false;
			}
			return this.HostAddress.Equals(((Router)obj).HostAddress);
		}

		public static bool operator ==(Router left, Router right)
		{
			// Object.Equals handles a null on either side before calling Equals.
			return Object.Equals(left, right);
		}

		public static bool operator !=(Router left, Router right)
		{
			return !(left == right);
		}

		private byte[] EncryptPassword(string password)
		{
			byte[] plainText = Encoding.GetEncoding(1252).GetBytes(password);
			ICryptoTransform encryptor = myProvider.CreateEncryptor();
			// TransformFinalBlock pads to the eight-byte block size, so a five-character password
			// becomes 8 encrypted bytes.
			byte[] retVal = encryptor.TransformFinalBlock(plainText, 0, plainText.Length);
			return retVal;
		}
		
		private string DecryptPassword(byte[] password)
		{
			try
			{
				ICryptoTransform decryptor = myProvider.CreateDecryptor();
				byte[] inData = decryptor.TransformFinalBlock(password, 0, password.Length);
				return Encoding.GetEncoding(1252).GetString(inData);
			}
			catch(Exception)
			{
				// Any decryption failure, such as a wrong key or IV, is reported as a bad key
				// file.
				throw new Exception("Invalid key file.");
			}
		}

		#region properties
		public int Key
		{
			get
			{
				return Router_Key;
			}
			set
			{
				Router_Key = value;
			}
		}

		public string HostAddress
		{
			get
			{
				return Host_Address;
			}
			set
			{
				Host_Address = value;
			}
		}

		public string BackupName
		{
			get
			{
				return Backup_Name;
			}
			set
			{
				Backup_Name = value;
			}
		}
		#endregion

		public bool serialize(FileStream fs, XmlTextWriter myWriter)
		{
			myWriter.WriteWhitespace("  ");
			myWriter.WriteStartElement("Router");
			// The id attribute comes from Key, and ReadConfig does not read it back.
			myWriter.WriteAttributeString("id", Key.ToString());
			myWriter.WriteAttributeString("HostAddress", HostAddress);
			myWriter.WriteAttributeString("LogonPassword", Encoding.GetEncoding(1252).GetString(Logon_Password));
			myWriter.WriteAttributeString("EnablePassword", Encoding.GetEncoding(1252).GetString(Enable_Password));
			myWriter.WriteAttributeString("BackupName", BackupName);
			myWriter.WriteEndElement();
			myWriter.WriteWhitespace("\r\n");
			return true;
		}
	}
}
