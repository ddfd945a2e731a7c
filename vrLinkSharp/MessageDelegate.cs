namespace lorsaRen
{
    /// <summary>
    /// Callback when a receiver receives a message over UDP.
    /// </summary>
    /// <param name="m">Message received from another VR-Link simulation. Contains PDU type, individual PDU data, metadata from the Manager, such as IP and whether it was from a DIS or HLA implementation.</param>
    public delegate void MessageDelegate(Message m);
}
