/*
 * Pools flying and falling like icons under this object and spawns them on taps and, every 2
 * seconds, in bursts sized by pink income. Start instantiates both pools, parks each instance with
 * Destroy and queues it. Each spawn takes the oldest instance, resets it with Destroy, restarts it
 * with Create and puts it back at the end. The pools therefore never grow, and when every icon is
 * busy the oldest one is restarted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class controlHandPush : MonoBehaviour 
{
    /// <summary>
    /// Pool sizes. Each must be at least 1 before Start, because spawning from an empty queue
    /// throws.
    /// </summary>
    public int maximumLikeAtSameTime;
    public int maximumFalling;
    public FallingLike falling;
    public LikeFlyUp like;
    public Queue<FallingLike> fallQueue;
    public Queue<LikeFlyUp> likeQueue;
    int total_time;
    public LikeManager _likeManager;

	// Use this for initialization
	void Start () 
    {
        likeQueue = new Queue<LikeFlyUp>();
        for (var i = 0; i < maximumLikeAtSameTime; i++)
        {
            LikeFlyUp fly = Instantiate(like) as LikeFlyUp;
            fly.transform.localScale = new Vector3(1f, 1f, 1f);
            fly.transform.parent = transform;
            fly.Destroy();
            likeQueue.Enqueue(fly);
        }
        fallQueue = new Queue<FallingLike>();
        for (var i = 0; i < maximumFalling; i++) 
        {
            FallingLike fall = Instantiate(falling) as FallingLike;
            fall.transform.parent = transform;
            fall.Destroy();
            fallQueue.Enqueue(fall);
        }
        InvokeRepeating("AutoFallFromPinkRate", 0.5f, 2);
	}
    public void ClickSpwanLike()
    {
        CreateLike();
        CreateFalling();
    }
    void CreateLike()
    {
        LikeFlyUp fly = (LikeFlyUp)likeQueue.Dequeue();
        fly.Destroy();
        fly.Create();
        likeQueue.Enqueue(fly);
    }
    void CreateFalling()
    {
        FallingLike fall = (FallingLike)fallQueue.Dequeue();
        fall.Destroy();
        fall.Create();
        fallQueue.Enqueue(fall);
    }
    /// <summary>
    /// Income bands: 0 spawns nothing, and anything up to 10 (including negative values) gives the
    /// smallest, slowest burst. Each tenfold step up to a billion adds one icon and cuts the gap by
    /// 0.1 s, and a billion or more gives 9. Example: 5000 gives CountDown(4, 0.7f). Nothing spawns
    /// while bln_start_touch is set.
    /// </summary>
    void AutoFallFromPinkRate()
    {
        double pinkRatePerSec = ScoreManager.bonusLikePerSec;
        if(_likeManager.bln_start_touch==true)
        {
            return;
        }
        if (pinkRatePerSec <= 10 && pinkRatePerSec != 0)
        {
            StartCoroutine(CountDown(1, 1f));
        }
        else if (pinkRatePerSec > 10 && pinkRatePerSec < 100)
        {
            StartCoroutine(CountDown(2, 0.9f));
        }
        else if (pinkRatePerSec >= 100 && pinkRatePerSec < 1000)
        {
            StartCoroutine(CountDown(3, 0.8f));
        }
        else if (pinkRatePerSec >= 1000 && pinkRatePerSec < 10000)
        {
            StartCoroutine(CountDown(4, 0.7f));
        }
        else if (pinkRatePerSec >= 10000 && pinkRatePerSec < 100000)
        {
            StartCoroutine(CountDown(5, 0.6f));
        }
        else if (pinkRatePerSec >= 100000 && pinkRatePerSec < 1000000)
        {
            StartCoroutine(CountDown(6, 0.5f));
        }
        else if (pinkRatePerSec >= 1000000 && pinkRatePerSec < 1000000000)
        {
            StartCoroutine(CountDown(7, 0.4f));
        }
        else if (pinkRatePerSec >= 1000000000)
        {
            StartCoroutine(CountDown(9, 0.3f));
            print("Loopppppppp");
        }
    }
    /// <summary>
    /// Spawns total_hand + 1 icons, since duration starts at 0 and the test is &lt;=. Example:
    /// income 50 gives 3 icons 0.9 s apart. Each run keeps its own count, so a run that outlasts
    /// the 2 s interval still gives its full number beside the next one.
    /// </summary>
    IEnumerator CountDown(int total_hand,float frequency)
    {
        int duration = 0;
        while (duration <= total_hand)
        {
            yield return new WaitForSeconds(frequency);
            duration = duration +1;
            CreateFalling();
        }
        duration = 0;
    }
}
