/*
 * Runs a wall enemy that carries a row of defender enemies. SetupData spawns each configured
 * defender as a child, and once the wall is placed OnEnemyPlaced spreads them along the wall's
 * row, alternating sides. Each turn, Action shifts the whole wall one column left or right while
 * keeping room for the defenders. Most overrides forward state changes such as freeze, bounce,
 * blinking, coin and celebration to every defender. When the wall turns gaandu, OnTurnGaandu hands
 * the defenders to the enemy director as special enemies and empties the list, so later forwarding
 * reaches none of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnemyDefenderWall : Enemy {

    [System.Serializable]
    public class EnemyDefenderWallData {
        public RangeSetFloat movementSpeed;
        public RangeSetFloat hopDelay;
        public RangeSetFloat gaanduSpeed;
        public List<GameObject> defenders;
        public RangeSetFloat gaanduHopDelay;
    }
    float movementSpeed;
    float stepDelay;
    public EnemyDefenderWallData data;

    /// <summary>
    /// Filled in SetupData and emptied by Cleanup or OnTurnGaandu; every forwarding override walks
    /// this list.
    /// </summary>
    public List<Enemy> defenders;

    string defenderHopAnimation = "defender_hop";

    protected override void SetupData () {
        ganduSpeed = data.gaanduSpeed.GetRandom();

        for (int i = 0; i < data.defenders.Count; i++) {
            // Each defender starts at the wall's origin as a child, shares the wall's director and
            // grid, and gets the model and texture registered for its own model type.
            Enemy e = Instantiate(data.defenders[i]).GetComponent<Enemy>();
            e.transform.parent = transform;
            e.transform.localPosition = Vector3.zero;
            e.Init(enemyDirector,grid);
            GameObject model = enemyDirector.enemyModels.GetEnemyModel(e.enemyModelController.modelType);
            e.modelController.SetNewModel(model,enemyDirector.enemyTextures[e.enemyModelController.modelType]);
            defenders.Add(e);
        }

        enemyMovementController.SetMovementType(EnemyMovementTypes.LEFT_RIGHT);
        // Defenders can only get their cells once the wall has a grid position; Cleanup removes
        // this handler.
        OnPlaceEnemy += OnEnemyPlaced;
    }

    /// <summary>
    /// Puts defender i on the wall's row, inc columns to the left or right. The side switches after
    /// every placement, and inc grows after every second one. With the wall at x 3 on a 7-wide grid
    /// and four defenders, the columns are 2, 4, 1, 5.
    /// </summary>
    void OnEnemyPlaced (GridPosition pos) {
        int inc = 1;
        GridPosition myPos = movementController.gridPosition;
            GridDirection startDir = GridDirection.LEFT;
            for (int i = 0; i < defenders.Count; i++) {
                int x = myPos.x - inc;
                if (startDir == GridDirection.RIGHT) {
                    x = myPos.x + inc;
                }
                // Past a grid edge, the same defender is retried on the other side, and inc still
                // grows when i+1 is even. With the wall at x 0 and two defenders, the columns are
                // 1 then 2.
                if (x < 0) {
                    startDir = GridDirection.RIGHT;
                    if ((i+1) % 2 == 0) {
                        inc = inc + 1;
                    }
                    i--;
                    continue;
                } else if (x > grid.properties.totalX - 1){
                    startDir = GridDirection.LEFT;
                    if ((i+1) % 2 == 0) {
                        inc = inc + 1;
                    }
                    i--;
                    continue;
                }
                defenders[i].movementController.SetPosition(x,myPos.z);
                if ((i+1) % 2 == 0) {
                    inc = inc + 1;
                }
                if (startDir == GridDirection.LEFT) {
                    startDir = GridDirection.RIGHT;
                } else {
                    startDir = GridDirection.LEFT;
                }
                StartCoroutine(defenders[i].StartIdleAnimation(1));
            }
    }

    public override void Celebrate () {
        base.Celebrate ();
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].Celebrate();
        }
    }

    protected override void Cleanup () {
        OnPlaceEnemy -= OnEnemyPlaced;
        defenders.Clear();
    }

    public override void MakeCoin(GameObject mod) {
        base.MakeCoin(mod);
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].MakeCoin(mod);
        }
    }

    /// <summary>
    /// A cell counts as occupied if the wall or any defender is on it; a charger checking this
    /// jumps over the whole line.
    /// </summary>
    public override bool IsOnEnemy (GridPosition p) {
        bool onSelf = base.IsOnEnemy (p);
        bool onDefender = false;
        for (int i = 0; i < defenders.Count; i++) {
            if (defenders[i].IsOnEnemy(p)) {
                onDefender = true;
            }
        }
        return onSelf || onDefender;
    }

    public override void StartBlinking () {
        base.StartBlinking();
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].StartBlinking();
        }
    }

    public override void BackFromCoin () {
        base.BackFromCoin ();
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].BackFromCoin();
        }
    }

    protected override IEnumerator Action () {
        if (enemyDirector.blazeMode) {
            yield break;
        }

        if (hasFreeze) {
            yield break;
        }

        movementSpeed = data.movementSpeed.GetRandom();
        hopDelay = data.hopDelay.GetRandom();

        movementController.moveSpeed = movementSpeed;

        GridDirection dir = GridDirection.LEFT;
        int rnd = UnityEngine.Random.Range(0,100);
        if (rnd < 50) {
            dir = GridDirection.RIGHT;
        }

        GridPosition np = grid.GetNextGridPosition(movementController.gridPosition,dir,1);
        // Near the edges this overrides the coin flip. On a 7-wide grid with two defenders, a next
        // x below 2 forces RIGHT and one above 4 forces LEFT.
        if (np.x < defenders.Count) {
            dir = GridDirection.RIGHT;
        } else if (np.x > grid.properties.totalX - defenders.Count - 1) {
            dir = GridDirection.LEFT;
        }
        
        float addTime = hopDelay;

        enemyModelController.PlayAnimation(defenderHopAnimation);
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].enemyModelController.PlayAnimation(defenderHopAnimation);
        }
        

        movementController.Move (dir,1);
        nextMoveTime = addTime;
        yield return movementController.currentTween.WaitForCompletion();

    }

    protected override void OnTurnGaandu () {
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].StopGandu();
            // Reparenting detaches each defender from the wall's transform, so it no longer moves
            // with the wall.
            defenders[i].transform.parent = enemyDirector.transform;
            defenders[i].isSpecial = true;
            enemyDirector.specialEnemies.Add(defenders[i]);
        }
        defenders.Clear();
    }
    protected override IEnumerator BaseGaandu () {
        gaanduHopDelay = data.gaanduHopDelay.GetRandom();
        enemyModelController.PlayAnimation(defenderHopAnimation);
        // This method is not an iterator, so the reroll and animation happen when it is called,
        // and the caller receives the base routine directly.
        return base.BaseGaandu ();
    }

    public override void ActivateFreeze (bool activate = true) {
        base.ActivateFreeze (activate);

        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].ActivateFreeze(activate);
        }
    }

    public override void ActivateBounce(bool activate = true) {
        base.ActivateBounce (activate);

        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].ActivateBounce(activate);
        }
    }

    public override void DeactivateBuffs () {
        base.DeactivateBuffs();
        for (int i = 0; i < defenders.Count; i++) {
            defenders[i].DeactivateBuffs();
        }
    }

}
