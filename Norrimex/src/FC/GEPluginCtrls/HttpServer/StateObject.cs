/*
 * Holds the receive state for one asynchronous socket read: a 1024-byte buffer, the text gathered
 * so far and the socket itself.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace FC.GEPluginCtrls.HttpServer {
  internal sealed class StateObject {
    internal const int BufferSize = 1024;

    internal StateObject() {
      this.Buffer = new byte[StateObject.BufferSize];
      this.Data = new StringBuilder(string.Empty);
    }
    internal StringBuilder Data { get; private set; }

    internal byte[] Buffer { get; private set; }

    internal Socket Socket { get; set; }
    }
}
