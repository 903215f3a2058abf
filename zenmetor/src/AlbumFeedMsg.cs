/*
 * Plain data holder for one album feed message: the album, message and sender identifiers, plus
 * how the message was delivered.
 */
using UnityEngine;
using AppProtos;


public class AlbumFeedMsg
{
    public enum DeliveryType
    {
        Undefined       = 0,
        ServerMessage   = 1,
        DeepLinkURL     = 2
    }

    public string   albumID { get; set; }
    public string   msgID { get; set; }
    public string   senderID { get; set; }
    public DeliveryType deliveryType;
}
