// Stands in for the remote server: an in-process server with the accounts and devices of server.json, relaying deferred commands to the simulated sensors of sensors.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServerProtocol.Universal;

namespace ServerProtocol
{
    /// <summary>
    /// The server behind the client classes. It runs in this process and answers only for a host
    /// on this machine. Accounts and their devices come from server.json in the program's folder; the
    /// sensors it relays to (their passwords) from sensors.json beside it, or the file named by
    /// the environment variable USPCONF_SENSORS.
    /// </summary>
    public static class LocalServer
    {
        internal const string ServerFileName = "server.json";
        internal const string SensorsFileName = "sensors.json";
        internal const string SensorsVariable = "USPCONF_SENSORS";
        internal const string QueriesFileName = "server-queries.json";

        /// <summary>A deferred command waits in the queue this long...</summary>
        internal static readonly TimeSpan WaitingTime = TimeSpan.FromSeconds(2);

        /// <summary>...and is answered this long after it was sent.</summary>
        internal static readonly TimeSpan CompletionTime = TimeSpan.FromSeconds(5);

        private static readonly Regex CommandRegex = new Regex(
            @"^S485=(?<length>\d+):(?<responseLength>\d+):(?<timeout>\d+):(?<speed>\d+):(?<data>[0-9a-fA-F]*);?$",
            RegexOptions.IgnoreCase);

        private static readonly object QueriesLock = new object();
        private static int _lastQueryId;
        private static readonly Dictionary<int, DeferredQuery> Queries = LoadQueries();

        internal static bool IsLocalHost(string host)
        {
            return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || host == "127.0.0.1";
        }

        #region Accounts

        internal class Account
        {
            public string Username;
            public string Password;
            public List<KeyValuePair<string, ServerDeviceInfo[]>> Groups = new List<KeyValuePair<string, ServerDeviceInfo[]>>();
        }

        /// <summary>
        /// The account of this user name and password, or null when there is none.
        /// </summary>
        internal static Account SignIn(string username, string password)
        {
            var account = FindAccount(ReadServerFile(), username);
            if (account == null || account.Password != (password ?? string.Empty))
            {
                return null;
            }

            return account;
        }

        /// <summary>
        /// The account a refresh token was handed to, or null when the token is not one of this
        /// server's for this user (or the account's password changed since).
        /// </summary>
        internal static Account SignInWithToken(string username, string refreshToken)
        {
            var server = ReadServerFile();
            var parts = (refreshToken ?? string.Empty).Split('.');
            if (parts.Length != 2)
            {
                return null;
            }

            string tokenUsername;
            try
            {
                tokenUsername = Encoding.UTF8.GetString(Convert.FromBase64String(parts[0]));
            }
            catch (FormatException)
            {
                return null;
            }

            if (!string.Equals(tokenUsername, username, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var account = FindAccount(server, tokenUsername);
            if (account == null || CreateToken(server, account) != refreshToken)
            {
                return null;
            }

            return account;
        }

        internal static string IssueToken(Account account)
        {
            return CreateToken(ReadServerFile(), account);
        }

        private static string CreateToken(JObject server, Account account)
        {
            var secret = (string)server?["tokenSecret"] ?? string.Empty;
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(secret + "\n" + account.Username + "\n" + account.Password));
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(account.Username)) + "." + ToHex(hash);
            }
        }

        private static Account FindAccount(JObject server, string username)
        {
            if (server == null || string.IsNullOrEmpty(username))
            {
                return null;
            }

            var accounts = server["accounts"] as JArray;
            if (accounts == null)
            {
                return null;
            }

            foreach (var item in accounts.OfType<JObject>())
            {
                var name = (string)item["username"];
                if (!string.Equals(name, username, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var account = new Account
                {
                    Username = name,
                    Password = (string)item["password"] ?? string.Empty
                };

                foreach (var group in (item["groups"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    var devices = (group["devices"] as JArray ?? new JArray())
                        .OfType<JObject>()
                        .Select(d => new ServerDeviceInfo((int)d["serial"], ParseBillingState((string)d["billing"])))
                        .ToArray();
                    account.Groups.Add(new KeyValuePair<string, ServerDeviceInfo[]>((string)group["name"], devices));
                }

                return account;
            }

            return null;
        }

        private static BillingState ParseBillingState(string text)
        {
            return Enum.TryParse(text, true, out BillingState state) ? state : BillingState.Deny;
        }

        /// <summary>
        /// server.json is read on each sign-in, so edits apply without a restart. A missing or
        /// broken file signs nobody in.
        /// </summary>
        private static JObject ReadServerFile()
        {
            return ReadJson(Path.Combine(GetDirectory(), ServerFileName));
        }

        #endregion

        #region Deferred commands

        private class DeferredQuery
        {
            public int Id;
            public int SerialNumber;
            public DateTime Created;
            public string[] Commands;
            public string[] Replies;
            public bool Answered;
            public DateTime ReplyDateTime;
        }

        /// <summary>
        /// Queues the commands for the device under a new query id. The queue is kept in
        /// server-queries.json beside the server, so it outlasts a sign-out and the program.
        /// </summary>
        internal static int AddQuery(int serialNumber, string[] commands)
        {
            lock (QueriesLock)
            {
                var query = new DeferredQuery
                {
                    Id = ++_lastQueryId,
                    SerialNumber = serialNumber,
                    Created = DateTime.Now,
                    Commands = commands.ToArray()
                };
                Queries.Add(query.Id, query);
                SaveQueries();
                return query.Id;
            }
        }

        /// <summary>
        /// The status of a query of this device: queued for WaitingTime, then being processed,
        /// then completed at CompletionTime, when the sensor's answer is taken.
        /// </summary>
        internal static DeviceCommandQueryStatus GetQueryStatus(int serialNumber, int queryId)
        {
            lock (QueriesLock)
            {
                if (!Queries.TryGetValue(queryId, out var query) || query.SerialNumber != serialNumber)
                {
                    return new DeviceCommandQueryStatus(queryId, CommandQueryResult.NotFound, null);
                }

                var elapsed = DateTime.Now - query.Created;
                DeviceCommandStatus status;
                if (elapsed < WaitingTime)
                {
                    status = DeviceCommandStatus.Waiting;
                }
                else if (elapsed < CompletionTime)
                {
                    status = DeviceCommandStatus.Processing;
                }
                else
                {
                    status = DeviceCommandStatus.Completed;
                    if (!query.Answered)
                    {
                        query.Replies = query.Commands.Select(c => ExecuteCommand(query.SerialNumber, c)).ToArray();
                        query.ReplyDateTime = query.Created + CompletionTime;
                        query.Answered = true;
                        SaveQueries();
                    }
                }

                var statuses = query.Commands
                    .Select((command, index) =>
                    {
                        if (!query.Answered)
                        {
                            return new DeviceCommandStatusInfo(command, status, DeviceCommandResult.None, null, default(DateTime));
                        }

                        var reply = query.Replies[index];
                        return new DeviceCommandStatusInfo(
                            command,
                            status,
                            reply != null ? DeviceCommandResult.Success : DeviceCommandResult.Error,
                            reply,
                            query.ReplyDateTime);
                    })
                    .ToArray();

                return new DeviceCommandQueryStatus(queryId, CommandQueryResult.Success, statuses);
            }
        }

        /// <summary>
        /// Deletes a query of this device; a query that is not there is already deleted.
        /// </summary>
        internal static void RemoveQuery(int serialNumber, int queryId)
        {
            lock (QueriesLock)
            {
                if (Queries.TryGetValue(queryId, out var query) && query.SerialNumber == serialNumber)
                {
                    Queries.Remove(queryId);
                    SaveQueries();
                }
            }
        }

        /// <summary>
        /// Hands the command to the sensor and returns its reply, or null when no sensor answers
        /// (the command text or frame is not understood, or no server-connected sensor has this
        /// serial number).
        /// The command is "S485=length:responseLength:timeout:speed:hexdata"; the frame is the
        /// program's own: marker 49, address, function 130, length, four bytes, function 244, the
        /// password in eight ASCII bytes padded with zeros, then the parameters as UTF-8 JSON
        /// {…} and a checksum byte. The reply is
        /// "S485=length:hexdata" of UTF-8 JSON {"Result":"Ok","Params":{…}} with the request's
        /// parameters, or {"Result":"IncorrectPassword"}.
        /// </summary>
        private static string ExecuteCommand(int serialNumber, string command)
        {
            var match = CommandRegex.Match(command ?? string.Empty);
            if (!match.Success)
            {
                return null;
            }

            var hex = match.Groups["data"].Value;
            if (hex.Length % 2 != 0 || hex.Length < 4)
            {
                return null;
            }

            var frame = new byte[hex.Length / 2];
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            if (frame.Length < 20 || frame[0] != 49 || frame[2] != 130 || frame[9] != 244)
            {
                return null;
            }

            var password = Encoding.ASCII.GetString(frame, 10, 8).TrimEnd('\0');
            var text = Encoding.UTF8.GetString(frame, 18, frame.Length - 18);
            var start = text.IndexOf('{');
            var end = text.LastIndexOf('}');
            JObject parameters;
            try
            {
                parameters = start < 0 || end < start ? new JObject() : JObject.Parse(text.Substring(start, end - start + 1));
            }
            catch (JsonException)
            {
                return null;
            }

            var sensor = FindServerSensor(serialNumber);
            if (sensor == null)
            {
                return null;
            }

            var sensorPassword = (string)sensor["password"] ?? string.Empty;
            if (sensorPassword.Length > 8)
            {
                sensorPassword = sensorPassword.Substring(0, 8);
            }

            JObject answer;
            if (password != sensorPassword)
            {
                answer = new JObject { ["Result"] = "IncorrectPassword" };
            }
            else
            {
                answer = new JObject
                {
                    ["Result"] = "Ok",
                    ["Params"] = parameters
                };
            }

            var data = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            return "S485=" + data.Length + ":" + ToHex(data);
        }

        /// <summary>
        /// The sensor of sensors.json with this serial number and connection "server", or null.
        /// The file is read on each command, so the sensor's current password counts.
        /// </summary>
        private static JObject FindServerSensor(int serialNumber)
        {
            var fileName = Environment.GetEnvironmentVariable(SensorsVariable);
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(GetDirectory(), SensorsFileName);
            }

            var sensors = ReadJson(fileName)?["sensors"] as JArray;
            if (sensors == null)
            {
                return null;
            }

            return sensors
                .OfType<JObject>()
                .FirstOrDefault(s =>
                    int.TryParse((string)s["serial"], out var serial) && serial == serialNumber
                    && string.Equals((string)s["connection"], "server", StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        private static Dictionary<int, DeferredQuery> LoadQueries()
        {
            var path = Path.Combine(GetDirectory(), QueriesFileName);
            var queries = File.Exists(path)
                ? JsonConvert.DeserializeObject<List<DeferredQuery>>(File.ReadAllText(path)) ?? new List<DeferredQuery>()
                : new List<DeferredQuery>();
            _lastQueryId = queries.Select(q => q.Id).DefaultIfEmpty(0).Max();
            return queries.ToDictionary(q => q.Id);
        }

        private static void SaveQueries()
        {
            File.WriteAllText(Path.Combine(GetDirectory(), QueriesFileName), JsonConvert.SerializeObject(Queries.Values.ToList(), Formatting.Indented));
        }

        /// <summary>
        /// The program's folder (server.json is copied there); the assembly itself may run from a
        /// shadow copy.
        /// </summary>
        private static string GetDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        private static JObject ReadJson(string fileName)
        {
            try
            {
                return File.Exists(fileName) ? JObject.Parse(File.ReadAllText(fileName)) : null;
            }
            catch (Exception exception) when (exception is IOException || exception is JsonException || exception is UnauthorizedAccessException)
            {
                return null;
            }
        }

        private static string ToHex(byte[] data)
        {
            var builder = new StringBuilder(data.Length * 2);
            foreach (var b in data)
            {
                builder.Append(b.ToString("X2"));
            }

            return builder.ToString();
        }
    }
}
