// Replacement for Internet Reachability Verifier: GETs its URL at start and every 30 s; any HTTP answer means NetVerified.
using System;
using BestHTTP;
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status
    {
        PendingVerification,
        Error,
        NetVerified
    }

    public string customMethodURL;
    private float wait;

    public static InternetReachabilityVerifier Instance { get; private set; }

    public Status status { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        wait -= Time.deltaTime;
        if (wait > 0)
        {
            return;
        }
        wait = 30;
        new HTTPRequest(new Uri(customMethodURL), (request, response) =>
        {
            status = request.State == HTTPRequestStates.Finished ? Status.NetVerified : Status.Error;
        }).Send();
    }
}
