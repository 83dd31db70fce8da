// Stand-in for the Aliyun SDK's Alidns requests: describe, add and update a domain's records in the
// account that DefaultAcsClient reads from AliyunDns.json.
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aliyun.Acs.Alidns.Model.V20150109
{
    /// <summary>
    /// One DNS record as the service keeps it.
    /// </summary>
    public class DomainRecord
    {
        public string RecordId { get; set; }
        public string DomainName { get; set; }
        public string RR { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public class DescribeDomainRecordsResponse
    {
        public List<DomainRecord> DomainRecords { get; set; }
        public long? TotalCount { get; set; }
    }

    public class DescribeDomainRecordsRequest : AcsRequest<DescribeDomainRecordsResponse>
    {
        public string DomainName { get; set; }
        public long? PageSize { get; set; }
        public long? PageNumber { get; set; }

        internal override DescribeDomainRecordsResponse Execute(DnsAccount account)
        {
            account.CheckDomain(DomainName);
            var records = account.Records.FindAll(rec => rec.DomainName == DomainName);
            long total = records.Count;
            // With no PageSize this stub returns every record of the domain, unlike the Alidns
            // service, which pages the records 20 at a time by default.
            if (PageSize.HasValue) records = records.Skip((int)(((PageNumber ?? 1) - 1) * PageSize.Value)).Take((int)PageSize.Value).ToList();
            return new DescribeDomainRecordsResponse { DomainRecords = records, TotalCount = total };
        }
    }

    public class AddDomainRecordResponse
    {
    }

    public class AddDomainRecordRequest : AcsRequest<AddDomainRecordResponse>
    {
        public string DomainName { get; set; }
        public string RR { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }

        internal override AddDomainRecordResponse Execute(DnsAccount account)
        {
            account.CheckDomain(DomainName);
            account.CheckDuplicate(DomainName, RR, Type, Value);
            account.Records.Add(new DomainRecord { RecordId = Guid.NewGuid().ToString("N"), DomainName = DomainName, RR = RR, Type = Type, Value = Value });
            return new AddDomainRecordResponse();
        }
    }

    public class UpdateDomainRecordResponse
    {
    }

    public class UpdateDomainRecordRequest : AcsRequest<UpdateDomainRecordResponse>
    {
        public string RecordId { get; set; }
        public string RR { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }

        internal override UpdateDomainRecordResponse Execute(DnsAccount account)
        {
            var rec = account.Records.Find(r => r.RecordId == RecordId);
            if (rec == null) throw new ServerException("DomainRecordNotBelongToUser", "The DNS record does not belong to this account.");
            account.CheckDuplicate(rec.DomainName, RR, Type, Value);
            rec.RR = RR;
            rec.Type = Type;
            rec.Value = Value;
            return new UpdateDomainRecordResponse();
        }
    }
}
