using System;
using System.Collections.Generic;

namespace com.garlator.utils {

	/// <summary>
	/// Date utils.
	/// </summary>
	public class DateUtils {
		// time.nist.gov list.
		public static string[] srvs = new string[] {
			"time.nist.gov",
			"pool.ntp.org",
			"europe.pool.ntp.org",
			"asia.pool.ntp.org",
			"oceania.pool.ntp.org",
			"north-america.pool.ntp.org",
			"south-america.pool.ntp.org",
			"africa.pool.ntp.org",
			"ntp1.inrim.it",
			"ntp2.inrim.it"
		};

		private const int 	requestTimeout 		= 3000;
		private const int 	timesForEachServer 	= 5;
		private const byte 	offTime 			= 40;
		private uint  lastSrv ;


		private List<IDateUtils> listeners;

		public DateUtils() {
			// Seeding from the current millisecond spreads clients over the list instead of all
			// starting at the same server.
			var rnd = new System.Random(DateTime.Now.Millisecond);
			lastSrv = (uint) rnd.Next(0, srvs.Length);
		}

		/// <summary>
		/// Adds an IDateUtils listener.
		/// </summary>
		/// <returns>void.</returns>
		/// <param name="theListener">IDateUtils listener.</param>
		public void AddListener(IDateUtils theListener) {
			if (theListener == null) {
				return;
			}
			if (listeners == null) {
				listeners = new List<IDateUtils>();
			}
			listeners.Add(theListener);
		}

		/// <summary>
		/// Gets the async date time.
		/// </summary>
		public void GetAsyncDateTime()
		{

			// Recorre lista de dir server NIST.
			// Coge una para siguiente intento.

			System.Net.Sockets.Socket theSocket = null;
			// Any synchronous failure here, from DNS, socket creation or connect, closes the
			// socket if one exists and reports -1 to listeners.
			try {
				var srvAddress 	= getServer();
				var port 		= 123;
				var ep 			= new System.Net.IPEndPoint(srvAddress, port);
				
				// This is an IPv4 UDP socket. If getServer returns an IPv6 address, the connect
				// call can throw and is reported as -1.
				theSocket = new System.Net.Sockets.Socket(
					System.Net.Sockets.AddressFamily.InterNetwork,
					System.Net.Sockets.SocketType.Dgram,
					System.Net.Sockets.ProtocolType.Udp
					);
								
				var ea = new System.Net.Sockets.SocketAsyncEventArgs();
				ea.Completed += SocketEventArg_Completed;
				ea.RemoteEndPoint = ep;
				// The socket rides in UserToken so each completion handler can reach and close it
				// without shared fields.
				ea.UserToken = theSocket;
				
				// Async connection. A false return means it finished synchronously and no Completed
				// event will fire, so the next step is called directly.
				if (!theSocket.ConnectAsync(ea)) {
					ProcessConnect(ea);
				}

			} catch (Exception ) {
				CloseSocket(theSocket);
				BroadcastError(-1);
				return;
			}
		}

		private System.Net.IPAddress getServer() {
			// Advances before resolving, so each call tries the next host and wraps to index 0
			// after the last entry. Only the first resolved address is used. An empty result
			// throws, which GetAsyncDateTime reports as error -1.
			lastSrv = (uint) (++lastSrv % srvs.Length);
			System.Net.IPAddress[] list = System.Net.Dns.GetHostEntry(srvs[lastSrv]).AddressList;
			if ((list == null) || (list.Length == 0)) {
				throw new NoServerFoundException("no ip found");
			}
			return list[0];
		}

		private void SocketEventArg_Completed(object sender, System.Net.Sockets.SocketAsyncEventArgs e)
		{
			// Determine which type of operation just completed and call the associated handler.
			switch (e.LastOperation)
			{
			case System.Net.Sockets.SocketAsyncOperation.Connect:
				ProcessConnect(e);
				break;
			case System.Net.Sockets.SocketAsyncOperation.Send:
				ProcessSend(e);
				break;
			case System.Net.Sockets.SocketAsyncOperation.Receive:
				ProcessReceive(e);
				break;
			// Any other operation is unexpected here, so it ends the request with error -2.
			default:
				var with1 = (System.Net.Sockets.Socket)e.UserToken;
				CloseSocket(with1);
				BroadcastError(-2);
				break;
			}
		}
		
		private void ProcessConnect(System.Net.Sockets.SocketAsyncEventArgs e)
		{
			// SocketError?  
			if (e.SocketError == System.Net.Sockets.SocketError.Success)
			{
				// This is a 48-byte NTP request: the first header byte is set and every other byte
				// stays zero.
				var buffer = new byte[48];
				buffer[0] = 0x23;
				for (var i = 1; (i <= 47); i++) {
					buffer[i] = 0x0;
				}
				e.SetBuffer(buffer, 0, buffer.Length);

				var with2 = (System.Net.Sockets.Socket)e.UserToken;
				// A false return means the send finished synchronously and no Completed event will
				// fire, so the next step is called directly.
				var willRaiseEvent = with2.SendAsync(e);
				if (!willRaiseEvent)
				{
					ProcessSend(e);
				}
			}
			else
			{
				var ignore = (System.Net.Sockets.Socket)e.UserToken;
				CloseSocket(ignore);
				// The socket error enum value is passed through as a positive error code.
				BroadcastError((int)e.SocketError);
			}
		}
		
		// ProcessReceive
		private void ProcessReceive(System.Net.Sockets.SocketAsyncEventArgs e)
		{
			// SocketError?  
			if (e.SocketError == System.Net.Sockets.SocketError.Success)
			{
				// Bytes 40 to 47 are the big-endian transmit timestamp. They are reversed for
				// BitConverter on a little-endian host.
				var srcBuffer = e.Buffer;
				var dstBuffer = new byte[4];
				dstBuffer[ 0] = srcBuffer[43];
				dstBuffer[ 1] = srcBuffer[42];
				dstBuffer[ 2] = srcBuffer[41];
				dstBuffer[ 3] = srcBuffer[40];
				
				var fraction1Buffer = new byte[4];
				fraction1Buffer[ 0] = srcBuffer[47];
				fraction1Buffer[ 1] = srcBuffer[46];
				fraction1Buffer[ 2] = srcBuffer[45];
				fraction1Buffer[ 3] = srcBuffer[44];
				
				// Convert from big-endian (network order) to little-endian (PC).
				// Convert from NTP time in seconds to system time in milliseconds.
				long blocks = (long)(BitConverter.ToUInt32(dstBuffer, 0)) * 1000;
				// The fraction is in units of 1/2^32 seconds. For example, 0x80000000 gives
				// 2147483648*1000/4294967296 = 500 ms, and 3 whole seconds add 3000.
				long seconds = (long) (BitConverter.ToUInt32(fraction1Buffer, 0) * 1000UL / 4294967296UL);
				
				long ntpTime = blocks + seconds; //(milliseconds)
			
				var client = (System.Net.Sockets.Socket)e.UserToken;
				// Closing/Shuting down First!! => if ntp has responded then connection is closed.
				client.Shutdown(System.Net.Sockets.SocketShutdown.Send);
				client.Close();
							
				// The value is milliseconds since 1900, not the Unix epoch.
				BroadcastElapsedTime(ntpTime);


			}
			else
			{
				var ignore = (System.Net.Sockets.Socket)e.UserToken;
				CloseSocket(ignore);
				BroadcastError((int)e.SocketError);
			}
		}
		
		private void ProcessSend(System.Net.Sockets.SocketAsyncEventArgs e)
		{
			// SocketError?  
			if (e.SocketError == System.Net.Sockets.SocketError.Success)
			{
				var with3 = (System.Net.Sockets.Socket)e.UserToken;
				// With no reply within requestTimeout the socket is closed, which ends the receive
				// with an error.
				System.Threading.Tasks.Task.Delay(requestTimeout).ContinueWith(t => CloseSocket(with3));
				// This reuses the same event args and 48-byte buffer, so the reply overwrites the
				// request.
				var willRaiseEvent = with3.ReceiveAsync(e);
				if (!willRaiseEvent)
				{
					ProcessReceive(e);
				}
			}
			else
			{
				var ignore = (System.Net.Sockets.Socket)e.UserToken;
				CloseSocket(ignore);
				BroadcastError((int)e.SocketError);
			}
		}

		/// <summary>
		/// Listeners are called on whichever thread completed the socket operation.
		/// </summary>
		private void BroadcastElapsedTime(long elapsedTime) {
			foreach (IDateUtils listener in listeners) {
				listener.OnElapsedTimeFromNIST(elapsedTime);
			}
		}

		private void BroadcastError(int errorCode) {
			foreach (IDateUtils listener in listeners) {
				listener.OnDateError(errorCode);
			}
		}

		/// <summary>
		/// Closes the socket if not null.
		/// </summary>
		/// <returns>void</returns>
		/// <param name="theSocket">Socket.</param>
		private void CloseSocket(System.Net.Sockets.Socket theSocket)
		{
			if (theSocket != null) {
				theSocket.Close();
			}
		}

}
}
