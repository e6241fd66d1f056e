/*
 * One user session, with its id, IP address, device info, address, privileged flag, last renewal
 * time, and the names of the playlist and content involved.
 */
using System;

namespace Welsatro.Shared.Dtos.Identity
{
    public class UserSessionDto
    {
        public Guid Id { get; set; }
        public string IP { get; set; }
        public string DeviceInfo { get; set; }
        public string Address { get; set; }
        public bool Privileged { get; set; }
        public DateTimeOffset RenewedOn { get; set; }
        public string PlaylistName {get;set;}
        public string ContentName {get;set;}
    }
}
