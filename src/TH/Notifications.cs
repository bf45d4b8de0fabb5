/*
 * Lists the notification kinds, with NT_COUNT equal to the six kinds before it, and a serializable
 * filter of power-of-two flags whose All combines to 15.
 */
using System;
using System.Net.Sockets;

namespace TH 
{
    // enumeration for notification types
    public enum NotificationType
    {
        NT_BATTLE_REPORT,
        NT_FRIEND_ADDED,
        NT_PLATOON_INVITED,
        NT_COMPANY_INVITED,
        NT_COMPANY_APPROVED,
        NT_COMPANY_REJECTED,
        NT_COUNT
    }

    // enumeration for notification filters
    [Serializable]
    public enum NotificationFilter 
    {
        Battle      = 1,
        Platoon     = 2,
        Social      = 4,
        Company     = 8,
        All         = Battle | Platoon | Social | Company,
    };
}
