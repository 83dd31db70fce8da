// Stand-in for the Aliyun SDK core: the client, its profile and its exceptions, with only the members
// that AliYunDnsUpdate calls. Aliyun's DNS service can't be had here, so the client does the work on
// AliyunDns.json in the working directory: one account (AccessKeyID, AccessKeySecret), its domains
// and their records.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string AccessKeyId { get; }
        string Secret { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        public string AccessKeyId { get; private set; }
        public string Secret { get; private set; }

        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            // regionId is ignored in this stub, whereas the SDK's profile keeps it in order to
            // choose the service endpoint.
            return new DefaultProfile { AccessKeyId = accessKeyId, Secret = secret };
        }
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public string ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }

        public ClientException(string errorCode, string errorMessage) : base(errorCode + ": " + errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }
    }

    public class ServerException : ClientException
    {
        public ServerException(string errorCode, string errorMessage) : base(errorCode, errorMessage)
        {
        }
    }
}

namespace Aliyun.Acs.Core
{
    using Aliyun.Acs.Alidns.Model.V20150109;
    using Aliyun.Acs.Core.Exceptions;
    using Aliyun.Acs.Core.Profile;

    /// <summary>
    /// The content of AliyunDns.json.
    /// </summary>
    internal class DnsAccount
    {
        public string AccessKeyID { get; set; }
        public string AccessKeySecret { get; set; }
        public List<string> Domains { get; set; } = new List<string>();
        public List<DomainRecord> Records { get; set; } = new List<DomainRecord>();

        public void CheckDomain(string domainName)
        {
            if (!Domains.Contains(domainName)) throw new ServerException("InvalidDomainName.NoExist", "The specified domain name does not exist.");
        }

        public void CheckDuplicate(string domainName, string rr, string type, string value)
        {
            if (Records.Exists(rec => rec.DomainName == domainName && rec.RR == rr && rec.Type == type && rec.Value == value))
                throw new ServerException("DomainRecordDuplicate", "The DNS record already exists.");
        }
    }

    public abstract class AcsRequest<T>
    {
        internal abstract T Execute(DnsAccount account);
    }

    public class DefaultAcsClient
    {
        private const string ServiceFile = "AliyunDns.json";
        private readonly IClientProfile profile;

        public DefaultAcsClient(IClientProfile profile)
        {
            this.profile = profile;
        }

        public T GetAcsResponse<T>(AcsRequest<T> request)
        {
            DnsAccount account;
            try
            {
                account = JsonConvert.DeserializeObject<DnsAccount>(File.ReadAllText(ServiceFile));
            }
            catch (Exception ex)
            {
                throw new ClientException("SDK.ServerUnreachable", ex.Message);
            }
            if (account == null) throw new ClientException("SDK.ServerUnreachable", ServiceFile + " is empty.");
            if (account.AccessKeyID != profile.AccessKeyId) throw new ServerException("InvalidAccessKeyId.NotFound", "Specified access key is not found.");
            if (account.AccessKeySecret != profile.Secret) throw new ServerException("SignatureDoesNotMatch", "Specified signature is not matched with our calculation.");
            T response = request.Execute(account);
            // Every successful request rewrites the file, describes included; the SDK's client
            // keeps no local state.
            File.WriteAllText(ServiceFile, JsonConvert.SerializeObject(account, Formatting.Indented));
            return response;
        }
    }
}
