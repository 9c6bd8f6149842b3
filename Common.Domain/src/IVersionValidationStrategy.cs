/*
 * Holds a version and validates it against authorization, expiry and grace-expiry inputs.
 */
using System;


namespace Common.Domain
{
    public interface IVersionValidationStrategy
    {
        IVersion Version { get; }
        void Validate(bool isAuthorized, bool isExpired, DateTime? expiry, DateTime? graceExpiry);
    }
}
