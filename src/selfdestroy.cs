/*
 * Returns this object to the Ubh object pool and hands its explosion object back to enemyPool
 * under "dieexplosion".
 */
using UnityEngine;

public class selfdestroy : MonoBehaviour {

    public GameObject explosion;

	void Start () 
	{
        
	}
    private void SelfDestroy()
    {
        UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(gameObject);
        enemyPool.Instance.addBackToPool("dieexplosion", explosion);
    }

}
