/*
 * Defines event payloads for sending a command to a display and for receiving its response, plus a
 * bindable record that follows one device command through its query id, reply and status.
 * DisplayCommandEventArgs carries the target address, line speed, password and TklsParams.
 * DisplayResponseEventArgs carries the same addressing together with the raw response bytes.
 * CommandInfo raises PropertyChanged only when a setter receives a different value, and it derives
 * ExtStatus from QueryId and Status.
 */
namespace USPConf.Controls
{
	using Devices.Tkls;
	using Devices.Tkls.Rs485;
	using ServerProtocol.Universal;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	public class DisplayCommandEventArgs : EventArgs
	{
		public byte Address
		{
			get { return this.address; }
		}

		public int Speed
		{
			get { return this.speed; }
		}
			
		public string Password
		{
			get { return this.password; }
		}

		public TklsParams TklsParams
		{
			get { return this.tklsParams; }
		}

		public DisplayCommandEventArgs(byte address, int speed, string password, TklsParams tklsParams)
		{
			// tklsParams is the only argument checked, so a null password is accepted and stored
			// as given.
			if (tklsParams == null) throw new ArgumentNullException("tklsParams");

			this.address = address;
			this.speed = speed;
			this.password = password;
			this.tklsParams = tklsParams;
		}

		private readonly byte address;
		private readonly int speed;
		private readonly string password;
		private readonly TklsParams tklsParams;
	}

	public class DisplayResponseEventArgs : EventArgs
	{
		public byte Address
		{
			get { return this.address; }
		}

		public int Speed
		{
			get { return this.speed; }
		}

		public string Password
		{
			get { return this.password; }
		}

		public byte[] ResponseData
		{
			get { return this.responseData; }
		}

		public DisplayResponseEventArgs(byte address, int speed, string password, byte[] responseData)
		{
			// Only responseData is null-checked, and the array is stored by reference, so later
			// changes the caller makes to it show through ResponseData.
			if (responseData == null) throw new ArgumentNullException("responseData");

			this.address = address;
			this.speed = speed;
			this.password = password;
			this.responseData = responseData;
		}

		private readonly byte address;
		private readonly int speed;
		private readonly string password;
		private readonly byte[] responseData;
	}

	[Serializable]
	internal class CommandInfo : INotifyPropertyChanged
	{
		private int _serialNumber;
		/// <summary>
		/// -1 marks a command that has no query id yet, and ExtStatus reports NotSent for any
		/// negative value.
		/// </summary>
		private int _queryId = -1;
		private string _reply;
		private DateTime _replyDateTime;
		private DeviceCommandStatus _status;
		private DeviceCommandResult _result = DeviceCommandResult.None;

		public event PropertyChangedEventHandler PropertyChanged;

		public int SerialNumber
		{
			get
			{
				return _serialNumber;
			}
			set
			{
				// Equal values return early so PropertyChanged fires only on a real change, and
				// every setter below uses the same guard.
				if (value == _serialNumber)
					return;

				_serialNumber = value;
				OnPropertyChanged();
			}
		}

		public int QueryId
		{
			get
			{
				return _queryId;
			}
			set
			{
				if (value == _queryId)
					return;

				_queryId = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Set only in the constructors, and neither constructor checks it for null.
		/// </summary>
		public RequestInfo RequestInfo { get; }

		public string Command { get; }

		public string Reply
		{
			get
			{
				return _reply;
			}
			private set
			{
				if (value == _reply)
					return;

				_reply = value;
				OnPropertyChanged();
			}
		}

		public DateTime ReplyDateTime
		{
			get
			{
				return _replyDateTime;
			}
			private set
			{
				if (value.Equals(_replyDateTime))
					return;

				_replyDateTime = value;
				OnPropertyChanged();
			}
		}

		public DeviceCommandStatus Status
		{
			get
			{
				return _status;
			}
			private set
			{
				if (value == _status)
					return;

				_status = value;
				OnPropertyChanged();
			}
		}

		public DeviceCommandResult Result
		{
			get
			{
				return _result;
			}
			private set
			{
				if (value == _result)
					return;

				_result = value;
				OnPropertyChanged();
			}
		}

		public ExtCommandStatus ExtStatus
		{
			get
			{
				// A negative QueryId takes priority over Status: for example, QueryId -1 with
				// Status Completed still yields NotSent.
				if (QueryId < 0)
				{
					return ExtCommandStatus.NotSent;
				}

				switch (Status)
				{
					case DeviceCommandStatus.Waiting:
						{
							return ExtCommandStatus.Waiting;
						}
					case DeviceCommandStatus.Processing:
						{
							return ExtCommandStatus.Processing;
						}
					case DeviceCommandStatus.Completed:
						{
							return ExtCommandStatus.Completed;
						}

					// Any Status other than the three listed throws, so reading ExtStatus fails
					// for such a status once QueryId is 0 or more.
					default:
						{
							throw new ArgumentOutOfRangeException();
						}
				}
			}
		}

		/// <summary>
		/// Builds a record for a command already known on the device side: it copies the command
		/// text, then takes the reply, reply time, status and result from the same status object
		/// through UpdateFromStatus.
		/// </summary>
		public CommandInfo(int serialNumber, int queryId, DeviceCommandStatusInfo commandInfo, RequestInfo requestInfo)
		{
			// Going through the setters here raises no events, because no handler can be attached
			// while the constructor runs.
			SerialNumber = serialNumber;
			QueryId = queryId;
			Command = commandInfo.Command;
			RequestInfo = requestInfo;
			UpdateFromStatus(commandInfo);
		}

		/// <summary>
		/// Builds a command that has not been sent: QueryId keeps its -1 default, so ExtStatus
		/// stays NotSent until a query id is assigned.
		/// </summary>
		public CommandInfo(string command, RequestInfo requestInfo)
		{
			Command = command;
			Status = DeviceCommandStatus.Waiting;
			Result = DeviceCommandResult.None;
			RequestInfo = requestInfo;
		}

		/// <summary>
		/// Each property raises its own notification, so one update can fire up to four
		/// PropertyChanged events, in the order ReplyDateTime, Reply, Status, Result.
		/// </summary>
		public void UpdateFromStatus(DeviceCommandStatusInfo commandInfo)
		{
			ReplyDateTime = commandInfo.ReplyDateTime;
			Reply = commandInfo.Reply;
			Status = commandInfo.Status;
			Result = commandInfo.Result;
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The ?. skips raising when nothing is subscribed, and CallerMemberName supplies the
			// calling property's name.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		internal enum ExtCommandStatus
		{
			NotSent,

			Waiting,

			Processing,

			Completed,
		}
	}
}
