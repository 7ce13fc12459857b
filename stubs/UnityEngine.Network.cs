// Stand-in for Unity's legacy networking and a game server: one process, no sockets.
// InitializeServer makes this process the server; Connect makes it a client of a server
// stand-in that accepts; Join and Leave (the start's `net join` / `net leave`) are other players.
// An RPC runs at once on this peer when it is among the receivers and is dropped otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }

	public enum RPCMode { Server = 0, Others = 1, All = 2, OthersBuffered = 5, AllBuffered = 6 }

	public enum NetworkConnectionError
	{
		NoError = 0, RSAPublicKeyMismatch = 21, InvalidPassword = 23, ConnectionFailed = 15, TooManyConnectedPlayers = 18,
		ConnectionBanned = 22, AlreadyConnectedToServer = 16, AlreadyConnectedToAnotherServer = -1, CreateSocketOrThreadFailure = -2,
		IncorrectParameters = -3, EmptyConnectTarget = -4, InternalDirectConnectFailed = -5, NATTargetNotConnected = 69,
		NATTargetConnectionLost = 71, NATPunchthroughFailed = 73
	}

	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

	public struct NetworkPlayer
	{
		internal int index;
		public NetworkPlayer(int index) { this.index = index; }
		public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }
		public override bool Equals(object o) { return o is NetworkPlayer && ((NetworkPlayer)o).index == index; }
		public override int GetHashCode() { return index; }
		public override string ToString() { return index.ToString(); }
	}

	public class NetworkView : Behaviour
	{
		internal NetworkPlayer ownerPlayer;
		internal bool networkInstantiated;
		public NetworkPlayer owner { get { return ownerPlayer; } }
		public bool isMine { get { return !Network.isServer && !Network.isClient || ownerPlayer == Network.player; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (!Network.isServer && !Network.isClient) { Engine.Log("Can't send RPC function since no connection was started"); return; }
			// Others and OthersBuffered, and Server sent from a client, go nowhere in this stub,
			// where Unity sends them over the network to those peers. Buffered modes are not kept
			// for players who join later, as Unity keeps them.
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer) Run(name, args);
		}
		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			if (!Network.isServer && !Network.isClient) { Engine.Log("Can't send RPC function since no connection was started"); return; }
			if (target == Network.player) Run(name, args);
		}

		void Run(string name, object[] args)
		{
			args = args ?? new object[0];
			foreach (Component c in gameObject.components.ToList())
			{
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == name && x.IsDefined(typeof(RPC), true) && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] a = args.Select((v, i) => v == null || ps[i].ParameterType.IsInstanceOfType(v) ? v : Convert.ChangeType(v, ps[i].ParameterType)).ToArray();
				try
				{
					object r = m.Invoke(c, a);
					if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
				}
				catch (Exception e) { Engine.Report(e); }
				return;
			}
			Engine.Log("RPC call failed because the function '" + name + "' does not exist in any script attached to '" + gameObject.name + "'");
		}
		internal override void CopyFrom(Component other, Func<object, object> map) { base.CopyFrom(other, map); ownerPlayer = ((NetworkView)other).ownerPlayer; }
	}

	public static class Network
	{
		public static bool isServer { get; private set; }
		public static bool isClient { get; private set; }
		public static NetworkPlayer player { get; private set; }
		public static string incomingPassword = "";
		public static int maxConnections { get; private set; }
		static readonly List<NetworkPlayer> others = new List<NetworkPlayer>();
		static readonly List<Action> pending = new List<Action>();
		static int nextPlayer = 1;
		public static NetworkPlayer[] connections { get { return others.ToArray(); } }

		internal static void Reset() { isServer = isClient = false; player = new NetworkPlayer(0); others.Clear(); pending.Clear(); nextPlayer = 1; incomingPassword = ""; }
		internal static void Deliver() { List<Action> now = pending.ToList(); pending.Clear(); foreach (Action a in now) a(); }

		public static NetworkConnectionError InitializeServer(int connections, int port) { return InitializeServer(connections, port, false); }
		/// <summary>
		/// The port and useNat arguments are ignored and no socket is opened, where Unity listens
		/// on the given port.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int port, bool useNat)
		{
			if (isServer || isClient) return NetworkConnectionError.AlreadyConnectedToServer;
			isServer = true; player = new NetworkPlayer(0); maxConnections = connections; nextPlayer = 1;
			pending.Add(() => Engine.Broadcast("OnServerInitialized", player));
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string ip, int port) { return Connect(ip, port, ""); }
		/// <summary>The server stand-in accepts any IP address or "localhost"; other addresses cannot be reached.</summary>
		public static NetworkConnectionError Connect(string ip, int port, string password)
		{
			// The port and password are ignored here, so InvalidPassword never comes back, unlike
			// a Unity server, which checks the password against its incomingPassword.
			if (isServer || isClient) return NetworkConnectionError.AlreadyConnectedToServer;
			IPAddress a;
			if (ip != "localhost" && !IPAddress.TryParse(ip, out a))
			{
				pending.Add(() => Engine.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed));
				return NetworkConnectionError.NoError;
			}
			isClient = true; player = new NetworkPlayer(nextPlayer++);
			others.Add(new NetworkPlayer(0));
			pending.Add(() => Engine.Broadcast("OnConnectedToServer", null));
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect() { Disconnect(200); }
		public static void Disconnect(int timeout)
		{
			if (!isServer && !isClient) return;
			Engine.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
			isServer = isClient = false; others.Clear(); player = new NetworkPlayer(0);
		}

		/// <summary>Another player joins this server (the start's `net join`).</summary>
		public static void Join()
		{
			// No check against maxConnections is made, so joins past that limit still succeed,
			// where a Unity server refuses them with TooManyConnectedPlayers.
			if (!isServer) return;
			NetworkPlayer p = new NetworkPlayer(nextPlayer++);
			others.Add(p);
			Engine.Broadcast("OnPlayerConnected", p);
		}

		/// <summary>The last player to join leaves; on a client the server goes away.</summary>
		public static void Leave()
		{
			if (isClient) { Engine.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.LostConnection); isClient = false; others.Clear(); player = new NetworkPlayer(0); return; }
			if (others.Count > 0) CloseConnection(others[others.Count - 1], true);
		}

		public static void CloseConnection(NetworkPlayer p, bool sendDisconnectionNotification)
		{
			// The leaving player is still listed while OnPlayerDisconnected runs.
			if (!isServer || !others.Contains(p)) return;
			Engine.Broadcast("OnPlayerDisconnected", p);
			others.Remove(p);
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object o = Object.Instantiate(prefab, position, rotation);
			GameObject g = o is Component ? ((Component)o).gameObject : (GameObject)o;
			foreach (NetworkView v in Engine.Objects.Where(x => x.transform.IsChildOf(g.transform)).SelectMany(x => x.components.OfType<NetworkView>()))
			{ v.ownerPlayer = player; v.networkInstantiated = true; }
			return o;
		}
		public static void Destroy(GameObject g) { Object.Destroy(g); }
		public static void DestroyPlayerObjects(NetworkPlayer p)
		{
			foreach (GameObject g in Engine.Objects)
				if (g.components.OfType<NetworkView>().Any(v => v.networkInstantiated && v.owner == p)) Object.Destroy(g);
		}
		/// <summary>
		/// Does nothing in this stub, where Unity removes the RPCs buffered for that player.
		/// Nothing is buffered here, so callers see no difference.
		/// </summary>
		public static void RemoveRPCs(NetworkPlayer p) { }
	}
}
