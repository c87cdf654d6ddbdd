/*
 * Holds, for every channel of a design, a map from each ElementRoles value to the Socket filling
 * that role, plus one DesignChannelCalculation per channel in a parallel list at the same index.
 * The constructors create at least one channel through AddChannels, the only place both lists
 * grow, so they stay the same length. Sockets are placed with setSocket before setSocketComponent
 * can swap the component inside them. The get methods read back by channel and role, by schematic
 * position, or as flat lists in channel order. Lookups that miss return null or -1, but a channel
 * index past the end throws from the list indexer in methods that skip ChannelExists.
 */
using System;
using System.Collections.Generic;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This will manage the calculations and socket - component combination pairing for each channel in 
    /// a design regardless of the number of phases a channel is in.
    ///   I.E. When designing a 4 phase converter there will be 4 channels.
    /// </summary>
    public class ElementChannels
    {
        /// <summary>
        /// Indexed by channel number. Each dictionary holds at most one Socket per role, and a role
        /// key may map to a null Socket, which getSockets filters out.
        /// </summary>
        private List<Dictionary<ElementRoles, Socket>> _Channels;
        /// <summary>
        /// Kept at the same index and length as _Channels. Each entry starts with the
        /// DesignChannelCalculation defaults, including Kfactor 0.2.
        /// </summary>
        private List<DesignChannelCalculation> _ChannelCalculations;

        public int Count
        {
            get
            {
                return _Channels.Count;
            }
        }

        #region Private Methods
        /// <summary>
        /// Compares only against Count, so with two channels 0 and 1 pass and 2 fails.
        /// </summary>
        private bool ChannelExists(int channelNum)
        {
            if (_Channels.Count > channelNum)
            {
                return true;
            }
            return false;
        }

        public bool ContainsRole(int channelNum, ElementRoles theRole)
        {
            return SocketExists(channelNum, theRole);
        }

        /// <summary>
        /// Indexes _Channels directly, so channelNum must already be a valid channel. ContainsRole
        /// and getSocketComponent pass it straight through without calling ChannelExists first.
        /// </summary>
        private bool SocketExists(int channelNum, ElementRoles role)
        {
            if (_Channels[channelNum].ContainsKey(role))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends Count empty role maps and matching default calculations in lockstep. A zero or
        /// negative Count adds nothing.
        /// </summary>
        public void AddChannels(int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                _Channels.Add(new Dictionary<ElementRoles, Socket>());
                _ChannelCalculations.Add(new DesignChannelCalculation());
            }
        }
        #endregion

        #region Create Channels
        /// <summary>
        /// A requested count below 1 is raised to 1, so NumChannels 0 or -3 both yield a single
        /// channel, and index 0 is valid after either constructor.
        /// </summary>
        public ElementChannels(int NumChannels)
        {
            if (NumChannels < 1)
            {
                NumChannels = 1;
            }
            _Channels = new List<Dictionary<ElementRoles, Socket>>();
            _ChannelCalculations = new List<DesignChannelCalculation>();
            AddChannels(NumChannels);
        }

        public ElementChannels()
        {
            _Channels = new List<Dictionary<ElementRoles, Socket>>();
            _ChannelCalculations = new List<DesignChannelCalculation>();
            AddChannels(1);
        }

        #endregion

        #region Set
        /// <summary>
        /// Replaces only the component inside an existing socket, so setSocket must have added the
        /// role to this channel first. A missing channel or role throws MethodAccessException.
        /// </summary>
        public void setSocketComponent(int channelNum, ElementRoles role, Element device)
        {
            if (ChannelExists(channelNum))
            {
                if (SocketExists(channelNum, role))
                {
                    //check if role refdes is a follower
                    Element cacheElem = _Channels[channelNum][role].Component;
                    // Keeps the reference designator with the socket. If the outgoing component
                    // had a non-empty RefDes and the incoming one has none, the incoming component
                    // inherits it, so an unlabeled replacement keeps the old label.
                    string cachePrefix = "";
                    if (cacheElem != null && cacheElem.RefDes != null)
                    {
                        cachePrefix = cacheElem.RefDes;
                    }
                    if (cachePrefix != "" && device.RefDes == null)
                    {
                        device.RefDes = cachePrefix;
                    }
                    _Channels[channelNum][role].Component = device;
                }
                else
                {
                    throw new MethodAccessException("Attempted to update a device in SetSocketElement method for a device that doesn't exist.");
                }
            }
            else
            {
                throw new MethodAccessException("Attempted to update a device in SetSocketElement method in a channel that doesn't exist.");
            }
        }

        #endregion

        #region Get
        /// <summary>
        /// Returns null when the role has no socket in this channel, or when the socket holds no
        /// component.
        /// </summary>
        public Element getSocketComponent(int channelNum, ElementRoles role)
        {
            if (SocketExists(channelNum, role))
            {
                return _Channels[channelNum][role].Component;
            }
            return null;
        }

        /// <summary>
        /// Scans channels in ascending order and returns the first socket whose Position matches,
        /// or null if none does. If two sockets shared a position, the one in the lower channel
        /// would be returned.
        /// </summary>
        public Socket getSocket(int SchematicPosition)
        {
            List<Socket> _sockets = null;
            for (int i = 0; i < _Channels.Count; i++)
            {
                _sockets = this.getSockets(i);
                foreach (Socket _socket in _sockets)
                {
                    if (_socket.Position == SchematicPosition)
                    {
                        return _socket;
                    }
                }
            }
            return null;
        }

        public Socket getSocket(int channelNum, ElementRoles role)
        {
            if (SocketExists(channelNum, role))
            {
                return _Channels[channelNum][role];
            }
            return null;
        }

        /// <summary>
        /// WARNING This method should only be used when building a new design!!
        /// </summary>
        /// <param name="channelNum"></param>
        /// <param name="role"></param>
        /// <param name="socket"></param>
        public void setSocket(int channelNum, ElementRoles role, Socket socket)
        {
            // Any socket already held for the role is removed first, because Dictionary.Add throws
            // on a duplicate key. The old socket and its component leave this channel.
            if (ChannelExists(channelNum))
            {
                if (SocketExists(channelNum, role))
                {
                    _Channels[channelNum].Remove(role);
                }
                _Channels[channelNum].Add(role, socket);
            }
            else
            {
                throw new MethodAccessException("Attempted to update a device in SetSocketElement method in a channel that doesn't exist.");
            }
        }

        /// <summary>
        /// Returns null for an index at or past the end of the calculation list.
        /// </summary>
        public DesignChannelCalculation getCalculation(int channelNum)
        {
            if (channelNum < _ChannelCalculations.Count)
            {
                return _ChannelCalculations[channelNum];
            }
            return null;
        }

        /// <summary>
        /// Finds the socket for the position, then rescans to learn which channel holds that same
        /// instance by reference. If no socket has the position, _FoundSocket is null; since
        /// getSockets omits null sockets, nothing matches and -1 is returned.
        /// </summary>
        public int getChannelNumFromSocketPosition(int Position)
        {
            List<Socket> _sockets = null;
            Socket _FoundSocket = this.getSocket(Position);
            for (int i = 0; i < _Channels.Count; i++)
            {
                _sockets = this.getSockets(i);
                foreach (Socket _socket in _sockets)
                {
                    if (object.ReferenceEquals(_socket, _FoundSocket))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Flattens every channel's non-null sockets into one new list, channel 0 first.
        /// </summary>
        public List<Socket> getSockets()
        {
            List<Socket> _returnElementList = new List<Socket>();
            List<Socket> _Sockets = null;

            for (int i = 0; i < _Channels.Count; i++)
            {
                _Sockets = this.getSockets(i);
                foreach (Socket _Socket in _Sockets)
                {
                    _returnElementList.Add(_Socket);
                }
            }
            return _returnElementList;
        }

        /// <summary>
        /// Builds a new list on each call, so adding or removing entries does not touch the stored
        /// map, though the Socket objects are shared. Inside the loop, the loop variable named
        /// _Channels hides the field of that name.
        /// </summary>
        public List<Socket> getSockets(int ChannelNum)
        {
            List<Socket> _returnSocketList = new List<Socket>();
            Dictionary<ElementRoles, Socket> _ChannelElements = _Channels[ChannelNum];
            Socket _foundSocket;
            foreach (KeyValuePair<ElementRoles, Socket> _Channels in _ChannelElements)
            {
                _foundSocket = _Channels.Value;
                if (_foundSocket != null)
                {
                    _returnSocketList.Add(_foundSocket);
                }
            }
            return _returnSocketList;
        }

        public List<Element> getComponents()
        {
            List<Element> _returnElementList = new List<Element>();
            List<Element> _Components = null;

            for (int i = 0; i < _Channels.Count; i++)
            {
                _Components = this.getComponents(i);
                foreach (Element _Component in _Components)
                {
                    _returnElementList.Add(_Component);
                }
            }
            return _returnElementList;
        }

        /// <summary>
        /// Collects the components from this channel's sockets, leaving out sockets that hold none.
        /// The list is new, but the Element objects are the ones stored in the sockets.
        /// </summary>
        public List<Element> getComponents(int ChannelNum)
        {
            List<Element> _returnComponentList = new List<Element>();
            Dictionary<ElementRoles, Socket> _ChannelElements = _Channels[ChannelNum];
            Socket _foundSocket;
            foreach (KeyValuePair<ElementRoles, Socket> _Channels in _ChannelElements)
            {
                _foundSocket = _Channels.Value;
                if (_foundSocket.Component != null)
                {
                    _returnComponentList.Add(_foundSocket.Component);
                }
            }
            return _returnComponentList;
        }


        /// <summary>
        /// Does nothing when the channel or role is absent, so removing the same role twice is
        /// harmless.
        /// </summary>
        public void removeRole(int channelNum, ElementRoles role)
        {
            if (ChannelExists(channelNum))
            {
                if (SocketExists(channelNum, role))
                {
                    _Channels[channelNum].Remove(role);
                }
            }
        }


        #endregion

    }//ElementChannels
} //SwitcherPro.BusinessLayer.Design
