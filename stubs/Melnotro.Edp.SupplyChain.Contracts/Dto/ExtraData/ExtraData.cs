// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class ManufacturerPartKey
    {
        public ManufacturerPartKey(string manufacturerName, string mpn)
        {
            ManufacturerName = manufacturerName;
            Mpn = mpn;
        }

        public string ManufacturerName { get; }
        public string Mpn { get; }

        public override bool Equals(object obj)
        {
            return obj is ManufacturerPartKey other && ManufacturerName == other.ManufacturerName && Mpn == other.Mpn;
        }

        public override int GetHashCode()
        {
            return (ManufacturerName, Mpn).GetHashCode();
        }
    }

    public class QueryPartExtraParametersRequest
    {
        public List<string> ParameterIds { get; set; }
        public List<ManufacturerPartKey> Parts { get; set; }
        public QueryPartExtraParametersOptions Options { get; set; }
    }

    public class QueryPartExtraParametersOptions
    {
        public bool GetOnlyIfWasAlreadyRequested { get; set; }
    }

    public class PartExtraParameterMetadata
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ProviderId { get; set; }
    }

    public class PartExtraParameterValue
    {
        public PartExtraParameterValueType ValueType { get; set; }
        public string StringValue { get; set; }
        public List<PartAlternative> AlternativesValue { get; set; }
    }

    public class PartExtraParameterValueResult
    {
        public ManufacturerPartKey Part { get; set; }
        public PartExtraParameterMetadata ParameterMetadata { get; set; }
        public PartExtraParameterValue Value { get; set; }
        public PartExtraParameterValueStatus ValueStatus { get; set; }
    }

    public enum PartExtraParameterValueType
    {
        Parameter,
        Alternatives,
    }

    public enum PartExtraParameterValueStatus
    {
        Found,
        NotFound,
        QuotaLimitReached,
        AccessDenied,
        ProviderFailed,
    }

    public class PartAlternative
    {
        public string ManufacturerName { get; set; }
        public string Mpn { get; set; }
    }

    public class PartExtraDataProvider
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Uri PngIcon32x32Url { get; set; }
        public string ParametersPrompt { get; set; }
        public string ParametersPromptHint { get; set; }
        public string GetDataActionName { get; set; }
        public string GetDataActionHint { get; set; }
    }
}
