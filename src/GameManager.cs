using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lock purchase panels and the end-of-game state; the post to friends.
/// </summary>
public class GameManager : MonoBehaviour
{
    public Transform buy_lock;
    public Transform cant_buy;
    public Transform not_buy_yet;
    public Transform maid_thx;

    public bool end_game;

    private Post _Post = new Post();

    public Post GetPost()
    {
        return _Post;
    }
}

/// <summary>
/// The friends that a wall post may tag.
/// </summary>
public class Post
{
    public List<string> friends = new List<string>();

    public void LoadFriends(List<string> ids)
    {
        friends = ids;
    }
}
