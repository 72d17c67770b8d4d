/*
 * Static connection settings: two service hosts with their ports, this client's own network port,
 * and a web-service URL.
 */
using UnityEngine;


public static class net_data
{
	public static string MS_ipAddress 	= 	"203.0.113.10";
    public static int MS_port 			= 	23466;
    public static string NF_ipAddress 	= 	"203.0.113.10";
   	public static int NF_port 			= 	50005;
	public static int my_net_port 		= 	50001;

	public static string WS_url			= 	"http://203.0.113.11/SoccerSquadService.asmx";
}
