/*
 * Holds one Modbus configuration: a password, a byte address, a slot, a Tkar Modbus format and a
 * list of assigned devices. Only the password setter checks its input.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Devices.Tkar;

internal class ModbusConfig
{
  private string password;
  private byte address;
  private int slot;
  private Devices.Tkar.TkarModbusFormat modbusFormat;
  private List<AssignedDeviceInfo> assignedDevices;

  public string Password
  {
    get => this.password;
    set
    {
      // An empty string is stored as null, so "" clears the password rather than failing the
      // length check.
      if (string.IsNullOrEmpty(value))
        value = null;
      // Any non-null password must be exactly 8 characters, e.g. "1234567" throws
      // ArgumentException.
      if (value != null && value.Length != 8)
        throw new ArgumentException("Length must be equals to 8");
      this.password = value;
    }
  }

  public byte Address
  {
    get => this.address;
    set => this.address = value;
  }

  public int Slot
  {
    get => this.slot;
    set => this.slot = value;
  }

  public Devices.Tkar.TkarModbusFormat ModbusFormat
  {
    get => this.modbusFormat;
    set => this.modbusFormat = value;
  }

  public List<AssignedDeviceInfo> AssignedDevices
  {
    get => this.assignedDevices;
    set => this.assignedDevices = value;
  }
}
