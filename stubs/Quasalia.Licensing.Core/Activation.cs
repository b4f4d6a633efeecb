// Stand-in for the activation messages of the Quasalia licence library: the requests the licensing
// wizard sends to the licence server and the answers it reads back (as JSON).
using System;

namespace Quasalia.Licensing.Core
{
    public class ActivationRequest
    {
        public ActivationRequest(string serialKey, string username, string password, string machineId)
        {
            SerialKey = serialKey;
            Username = username;
            Password = password;
            MachineId = machineId;
            Activate = true;
        }

        public string SerialKey { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string MachineId { get; set; }

        /// <summary>
        /// False when the request deactivates the licence.
        /// </summary>
        public bool Activate { get; set; }
    }

    public class ActivationResponse
    {
        public ActivationResponse()
        {
        }

        public ActivationResponse(ActivationException exception)
        {
            Success = false;
            ActivationErrorMessage = exception.Message;
        }

        public bool Success { get; set; }
        public string ActivationErrorMessage { get; set; }

        /// <summary>
        /// The licence text that a successful activation hands back.
        /// </summary>
        public string DesignTimeLicense { get; set; }
    }

    public class LookupUserRequest
    {
        public LookupUserRequest(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class LookupUserResponse
    {
        public bool HasUserAccount { get; set; }
    }

    public class HelloResponse
    {
    }

    public enum ActivationFailureReason
    {
        UserUnauthorised,
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message, Exception innerException, ActivationFailureReason reason)
            : base(message, innerException)
        {
            Reason = reason;
        }

        public ActivationFailureReason Reason { get; private set; }
    }
}
