/*
 * Simulates a batted or bowled delivery: from the played shot, it picks a direction in degrees, a
 * flight arc and a first-bounce point, then tracks the ball to the boundary and moves the camera.
 * BallTiming writes the shared fields (ballAngle, horizontalSpeed, ballProjectile*,
 * ballTimingFirstBounceDistance, slipShot) that FixBallCatchingSpot, ScanForBoundaryOrSix and the
 * camera routines read later. Ball phases are chained through the integer action:
 * ZoomCameraToBowlerOnComplete and BatsmanWaiting set 1, BowlerWaiting sets 2 and ReleaseTheBall
 * sets 3. Angles are turned into ground positions as origin + distance·(cos, sin) on the x and z
 * axes.
 */
using UnityEngine;
using System.Collections;

public partial class GroundController : MonoBehaviour
{
    public void BallTiming()
    {
        // Set only for the cover, off, defensive and straight drive groups; only these shots can
        // randomly become an edge to the slips further down.
        bool isOffOrDriveColumn = false;

        // The base direction comes from the shot name, with a random spread. The int Random.Range
        // excludes its upper bound, so 20 + Range(-20, 20) gives 0..39. If no name matches,
        // ballAngle keeps its value from the previous ball.
        if (shotPlayed == "hookShot")
        {
            ballAngle = 20 + Random.Range(-20, 20);
        }
        else if (shotPlayed == "legGlance" || shotPlayed == "legGlanceYorkerLength" || shotPlayed == "sweep" || shotPlayed == "paddleSweep" || shotPlayed == "powerfulSweepShot")
        {
            // Because && binds tighter than ||, this reads as (leg glance with squareLegGlance) or
            // powerfulSweepShot. Both get the squarer 20..69 range; the other sweeps get 30..79.
            if((shotPlayed == "legGlance" || shotPlayed == "legGlanceYorkerLength") && squareLegGlance || shotPlayed == "powerfulSweepShot")
            {
                ballAngle = 45 + Random.Range(-25, 25);
            }
            else
            {
                ballAngle = 55 + Random.Range(-25, 25);
            }
        }
        else if (shotPlayed == "lateCut" || shotPlayed == "reverseSweep" || shotPlayed == "lateCutLowHeight")
        {
            ballAngle = 110 + Random.Range(-15, 15);
        }
        else if (shotPlayed == "squareCut")
        {
            ballAngle = 140 + Random.Range(-25, 25);
        }
        else if (shotPlayed == "squareDrive" || shotPlayed == "lateSquareDrive" || shotPlayed == "frontFootOffDrive")
        {
            ballAngle = 190 + Random.Range(-15, 35);
        }
        else if (shotPlayed == "coverDrive" || shotPlayed == "insideOutCoverDrive" || shotPlayed == "extraCoverDrive")
        {
            ballAngle = 210 + Random.Range(-25, 25);
            isOffOrDriveColumn = true;
        }
        else if (shotPlayed == "offDrive" || shotPlayed == "backFootOffDrive" || shotPlayed == "loftOffSide")
        {
            ballAngle = 250 + Random.Range(-15, 10);
            isOffOrDriveColumn = true;
        }
        else if (shotPlayed == "defense" || shotPlayed == "backFootDefenseHighBall" || shotPlayed == "frontFootOffSideDefense")
        {
            ballAngle = 270 + Random.Range(-10, 10);
            isOffOrDriveColumn = true;
        }
        else if (shotPlayed == "straightDrive" || shotPlayed == "backFootStraightDrive" || shotPlayed == "loftStraight" || shotPlayed == "straightDrivePowerShot")
        {
            ballAngle = 270 + Random.Range(-15, 15);
            isOffOrDriveColumn = true;
        }
        else if (shotPlayed == "pullShot" || shotPlayed == "lowPullShot")
        {
            ballAngle = 360 + Random.Range(-60, 60);
        }
        else if (shotPlayed == "onDrive" || shotPlayed == "backFootOnDrive" || shotPlayed == "loftLegSide")
        {
            ballAngle = 300 + Random.Range(-20, 20);
        }

        // The float Random.Range includes both ends, so this gives roughly a 2% chance of an edge,
        // and never in ultra slow motion. The fixed 105° overrides the shot's direction.
        if (isOffOrDriveColumn && Random.Range(0f, 100f) > 98f && !playedUltraSlowMotion)
        {
            slipShot = true;
            ballAngle = 105f;
        }

        // ballToFineLeg is tested before the left-hander mirror below, so it always uses the
        // right-handed angle.
        if (ballAngle > 40 && ballAngle < 90)
        {
            ballToFineLeg = true;
        }

        if (currentBatsmanHand == "left")
        {
            // Mirrors the direction for a left-hander across the 90°/270° axis. Adding 360 keeps
            // the value positive before the modulo: 55 becomes 180 - 55 + 360 = 485, and 485 % 360
            // = 125.
            ballAngle = 180 - ballAngle + 360;
            ballAngle = ballAngle % 360;
        }

        if (shotPlayed == "defense" || shotPlayed == "backFootDefenseHighBall" || shotPlayed == "frontFootOffSideDefense")
        {
            // A defensive block travels slowly (speed 5..9) and bounces at three times the contact
            // height. The arc angle starts at 270 and sweeps 90° to 360 over that distance, so the
            // sweep rate is 90 / distance × speed.
            horizontalSpeed = 5 + Random.Range(0, 5);
            ballProjectileAngle = 270;
            ballProjectileHeight = ballBatMeetingHeight;
            ballTimingFirstBounceDistance = ballBatMeetingHeight * 3.0f;
            ballProjectileAnglePerSecond = (90f / ballTimingFirstBounceDistance) * horizontalSpeed;
        }
        else
        {
            // Lofted shots fly 60..119 units, or 80..109 in ultra slow motion. Ultra slow motion
            // also clears any slip edge. The Range(-1, 2) divisor is 5, 6 or 7, so the apex height
            // is a fifth to a seventh of the distance.
            if((shotPlayed == "hookShot" || shotPlayed == "pullShot" || shotPlayed == "powerfulSweepShot" || shotPlayed == "loftOffSide" || shotPlayed == "loftStraight" ||
                shotPlayed == "straightDrivePowerShot" || shotPlayed == "loftLegSide") && (!slipShot || playedUltraSlowMotion))
            {
                ballTimingFirstBounceDistance = 100 + Random.Range(-40, 20);
                if(playedUltraSlowMotion)
                {
                    slipShot = false;
                    ballTimingFirstBounceDistance = Random.Range(80, 110);
                }
                horizontalSpeed = 25 + Random.Range(0, 5);
                ballProjectileHeight = ballTimingFirstBounceDistance / (6 + Random.Range(-1, 2));
                // The arc starts at 180 + ang and sweeps (180 - ang) degrees to reach 360 at the
                // first bounce. For example, distance 90 and divisor 6 give height 15; with a
                // contact height of 1, ang ≈ 3.82°, and at speed 27 the rate is 176.18 / 90 × 27 ≈
                // 52.9°/s. Asin needs contact height ≤ apex height, or the result is NaN.
                float ang = Mathf.Asin(ballBatMeetingHeight / ballProjectileHeight) * RAD2DEG;
                ballProjectileAngle = 180 + ang;
                ballProjectileAnglePerSecond = ((180 - ang) / ballTimingFirstBounceDistance) * horizontalSpeed;

                // A hit effect is spawned at the bat's transform and then moved to the ball's
                // current position.
                Transform ballHitEffect = Instantiate(BallHitEffect, batCollider.transform.position, batCollider.transform.rotation);
                ballHitEffect.transform.position = ball.transform.position;
			}
			else if(shotPlayed == "squareCut" && currentBowlerType == "fast" && (!slipShot || playedUltraSlowMotion))
            {
                ballTimingFirstBounceDistance = 100 + Random.Range(-40, 20);
                if(playedUltraSlowMotion)
                {
                    slipShot = false;
                    ballTimingFirstBounceDistance = Random.Range(80, 110);
                }
                horizontalSpeed = 25 + Random.Range(0, 5);
                ballProjectileHeight = ballTimingFirstBounceDistance / (6 + Random.Range(-1, 2));
                float ang = Mathf.Asin(ballBatMeetingHeight / ballProjectileHeight) * RAD2DEG;
                ballProjectileAngle = 180 + ang;
                ballProjectileAnglePerSecond = ((180 - ang) / ballTimingFirstBounceDistance) * horizontalSpeed;
            }
            else
            {
                // Late cuts and reverse sweeps bounce at a quarter of 70..99 (fast) or 40..69
                // (spin). For any other bowler type the distance keeps its earlier value before
                // the division.
                if(shotPlayed == "lateCut" || shotPlayed == "lateCutLowHeight" || shotPlayed == "reverseSweep")
                {
                    if(currentBowlerType == "fast")
                    {
                        ballTimingFirstBounceDistance = 80 + Random.Range(-10, 20);
                    }
                    else if(currentBowlerType == "spin")
                    {
                        ballTimingFirstBounceDistance = 50 + Random.Range(-10, 20);
                    }
                    ballTimingFirstBounceDistance /= 4;
                    horizontalSpeed = 25 + Random.Range(0, 5);
                    ballProjectileHeight = ballTimingFirstBounceDistance / (6 + Random.Range(-1, 2));
                    float ang = Mathf.Asin(ballBatMeetingHeight / ballProjectileHeight) * RAD2DEG;
                    ballProjectileAngle = 180 + ang;
                    ballProjectileAnglePerSecond = ((180 - ang) / ballTimingFirstBounceDistance) * horizontalSpeed;
                }
                else if(slipShot && !playedUltraSlowMotion)
                {
                    // A slip edge bounces at a fixed 19 units. Its apex height is the int range 2
                    // or 3, and its speed is a float from 20 to 24 inclusive.
                    ballTimingFirstBounceDistance = 19;
                    horizontalSpeed = 20f + Random.Range(0f, 4f);
                    ballProjectileHeight = Random.Range(2, 4);
                    float ang = Mathf.Asin(ballBatMeetingHeight / ballProjectileHeight) * RAD2DEG;
                    ballProjectileAngle = 180 + ang;
                    ballProjectileAnglePerSecond = ((180 - ang) / ballTimingFirstBounceDistance) * horizontalSpeed;
                }
                else
                {
                    // All remaining ground shots start flat at 270° and bounce at ten times the
                    // contact height, at speed 20..24.
                    horizontalSpeed = 15 + Random.Range(5, 10);
                    ballProjectileAngle = 270;
                    ballProjectileHeight = ballBatMeetingHeight;
                    ballTimingFirstBounceDistance = ballBatMeetingHeight * 10;
                    ballProjectileAnglePerSecond = (90f / ballTimingFirstBounceDistance) * horizontalSpeed;
                }
            }
        }

        // The first-bounce marker goes onto a circle around ballTimingOrigin, at the chosen
        // distance and final, possibly mirrored, angle. It keeps its own height.
        ballTimingFirstBounce.transform.position = new Vector3(ballTimingOrigin.transform.position.x + ballTimingFirstBounceDistance * Mathf.Cos(ballAngle * DEG2RAD),
            ballTimingFirstBounce.transform.position.y,ballTimingOrigin.transform.position.z + ballTimingFirstBounceDistance * Mathf.Sin(ballAngle * DEG2RAD));
        // Fielder 10's focus object is moved to the bounce point's x and z, so that fielder is
        // pointed at where the ball first lands.
        fielder10FocusGObjToCollectTheBall.transform.position = new Vector3(ballTimingFirstBounce.transform.position.x, fielder10FocusGObjToCollectTheBall.transform.position.y, ballTimingFirstBounce.transform.position.z);

        // The trail uses the same shot list as the lofted branch above. A slip edge never gets a
        // trail.
        if (!slipShot)
        {
            if (shotPlayed == "hookShot" || shotPlayed == "pullShot" || shotPlayed == "powerfulSweepShot" || shotPlayed == "loftOffSide" || shotPlayed == "loftStraight" ||
                shotPlayed == "loftLegSide" || shotPlayed == "straightDrivePowerShot")
            {
                StartCoroutine(EnableTrail());
            }
        }
		if (shotPlayed == "squareCut" && !slipShot && currentBowlerType == "fast")
        {
            StartCoroutine(EnableTrail());
        }

        // Must run after ballTimingFirstBounceDistance and ballAngle are final, because the
        // catching spot is placed back along the same ray.
        FixBallCatchingSpot();

        // For Leg Side Off Side Tracking
        ballAngleForLegSideOffSideTracking = ballAngle;
        // Uses the mirrored angle: 90..210 inclusive is off side, 210..330 exclusive is straight,
        // and the rest, including 0..89, is leg side.
        if (ballAngle>= 90f && ballAngle <= 210f)
            postBattingWicketKeeperDirection = "offSide";
        else if (ballAngle > 210f && ballAngle < 330f)
            postBattingWicketKeeperDirection = "straight";
        else
            postBattingWicketKeeperDirection = "legSide";
    }
    /// <summary>
    /// Places the catching spot ballPreCatchingDistance short of the first bounce on the same ray.
    /// ballPreCatchingDistance is not reset here, so growth from earlier calls carries over.
    /// </summary>
    public void FixBallCatchingSpot ()
    {
        ballCatchingSpot.transform.position = new Vector3 (ballTimingOrigin.transform.position.x + (ballTimingFirstBounceDistance - ballPreCatchingDistance) * Mathf.Cos (ballAngle * DEG2RAD),
            ballCatchingSpot.transform.position.y, ballTimingOrigin.transform.position.z + (ballTimingFirstBounceDistance - ballPreCatchingDistance) * Mathf.Sin (ballAngle * DEG2RAD));

        // While the spot is more than groundRadius - 2 from groundCenterPoint, it steps 1 unit
        // back toward the origin, so the catch point stays inside the ground.
        while (DistanceBetweenTwoVector2 (groundCenterPoint, ballCatchingSpot) > groundRadius - 2f)
        {
            ballPreCatchingDistance = ballPreCatchingDistance + 1.0f;
            ballCatchingSpot.transform.position = new Vector3 (ballTimingOrigin.transform.position.x + (ballTimingFirstBounceDistance - ballPreCatchingDistance) * Mathf.Cos (ballAngle * DEG2RAD),
                ballCatchingSpot.transform.position.y, ballTimingOrigin.transform.position.z + (ballTimingFirstBounceDistance - ballPreCatchingDistance) * Mathf.Sin (ballAngle * DEG2RAD));
        }
    }
    /// <summary>
    /// Locks the set-up before delivery: the runner plays its return clip at 1.3× speed, the
    /// non-striker is set to "getReady", and sideways batsman movement stops.
    /// </summary>
    public void FreezeTheBowlingSpot()
    {
        RunnerAnim.Play ("runner_return");
        // play runner return anim faster
        RunnerAnim["runner_return"].speed = 1.3f;

        nonStickerStatus = "getReady";
        batsmanCanMoveLeftRight = false;

        BatsmanAnim.CrossFade(idleAnim);

        // The bowling spot is frozen here only when the user has not already picked one.
        if (!userBowlingSpotSelected)
        {
            userBowlerCanMoveBowlingSpot = false;
            bowlingSpotScript.FreezeBowlingSpot();
        }
        if (interfaceConnector != null)
        {
            interfaceConnector.EnableMovement(false);
        }
    }
    /// <summary>
    /// Starts the delivery. Bowling parameters are computed before ballReleasedTime is stamped and
    /// before the ball is shown and woken.
    /// </summary>
    public void ReleaseTheBall()
    {
        alphaTweenPosition.PlayReverse();

        ballReleased = true;
        canSwipeNow = true;
        ballStatus = "bowling";

        FindBowlingParameters();

        ballReleasedTime = Time.time;

        ShowBall(true);

        // The first ball of the level-0 super over runs at 0.2 time scale. Otherwise time is
        // restored to normal unless the game is paused, so a pause is not overridden.
        if (CONTROLLER.gameMode == "superover" && CONTROLLER.LevelId == 0 && CONTROLLER.currentBallNumber == 0)
        {
            Time.timeScale = 0.2f;
        }
        else if (!GameModel.isGamePaused)
            Time.timeScale = 1.0f;

        if (interfaceConnector != null)
        {
            interfaceConnector.ShowBatsmanMoveTutorial(false);
        }

        // The physics body is woken and colliders are switched on, while the ball drawn in the
        // bowler's hand is hidden, so only the live ball is seen.
        ball.GetComponent<Rigidbody>().WakeUp();
        ActivateColliders(true);
        bowlerBall.GetComponent<Renderer>().enabled = false;

        ZoomCameraToBatsman();

        // Moves the sequence into the in-flight phase that follows the waiting phases 1 and 2.
        action = 3;

        // On a no-ball the bowler is moved to a fixed z for its type: -6.25 for fast and 0.9 for
        // spin. Other types are left where they are.
        if (noBall)
        {
            if (currentBowlerType == "fast")
            {
                bowler.transform.position = new Vector3(bowler.transform.position.x, bowler.transform.position.y, -6.25f);
            }
            if (currentBowlerType == "spin")
            {
                bowler.transform.position = new Vector3(bowler.transform.position.x, bowler.transform.position.y, 0.9f);
            }

        }

        if (interfaceConnector != null)
        {
            interfaceConnector.EnableShotSelection(true);
        }
    }
    public void ZoomCameraToPitch()
    {

        BatsmanAnim.CrossFade(idleAnim);
        GameObject slipFielder;

        // Each of the two slip fielders plays its get-ready clip unless its warm-up flag is set.
        // Fielder 1 runs at 1..1.5× speed and fielder 2 at 2..3×, so they move out of step.
        if (!slipFielderWarmUpAction)
        {
            slipFielder = fielder[1];
            slipFielder.GetComponent<Animation>().Play("getready2");
            slipFielder.GetComponent<Animation>()["getready2"].speed = 1f + Random.Range(0, 0.5f);
        }

        if (!slipFielder2WarmUpAction)
        {
            slipFielder = fielder[2];
            slipFielder.GetComponent<Animation>().Play("getready2");
            slipFielder.GetComponent<Animation>()["getready2"].speed = 2 + Random.Range(0, 1f);
        }
    }
    /// <summary>
    /// Switches the UI page to in-game and then resets the per-ball state at once through
    /// ZoomCameraToBowlerOnComplete.
    /// </summary>
    public void ZoomCameraToBowler()
    {
        if (interfaceConnector != null)
        {
            interfaceConnector.ShowBatsmanMoveTutorial(true);
        }
        CONTROLLER.CurrentPage = "ingame";

        ZoomCameraToBowlerOnComplete();
    }
    /// <summary>
    /// Clears both shot flags so nothing from the last ball is carried over, and returns the
    /// sequence to the waiting phase (action 1).
    /// </summary>
    public void ZoomCameraToBowlerOnComplete ()
    {
        batsmanTriggeredShot = false;
        canMakeShot = false;
        bowlerIsWaiting = true;
        action = 1;
    }
    public void ZoomCameraToBatsman()
    {

    }
    public void ZoomCameraToWicketKeeper()
    {

    }
    public void InitCamera ()
    {
    }
    /// <summary>
    /// Once batsmanWaitSeconds have passed since the ball started, the batsman idles and the keeper
    /// gets ready. Both bowler-type branches play the same clip, and action stays at 1.
    /// </summary>
    public void BatsmanWaiting()
    {
        if (Time.time > currentBallStartTime + batsmanWaitSeconds)
        {
            BatsmanAnim.CrossFade(idleAnim);

            if (currentBowlerType == "fast")
            {
                WicketKeeperAnim.Play("getReady");
            }
            else
            {
                WicketKeeperAnim.Play("getReady");
            }
            action = 1;
        }
    }
    public void BlockBowlerSideChange()
    {
        bowlerIsWaiting = false;
    }
    /// <summary>
    /// The idle clip is chosen at random and the bowling clip name is built from currentBowlerType
    /// on every call, even before the wait time has passed.
    /// </summary>
    public void BowlerWaiting()
    {
        idleAnim = Random.Range(0, 2) == 0 ? "New_Idle1" : "New_Idle2";
        bowlerAnim = "Bowling_" + CONTROLLER.UppercaseFirst(currentBowlerType);

        if (Time.time > currentBallStartTime + bowlerWaitSeconds && bowler != null)
        {
            BowlerAnim.Play(bowlerAnim);
            BowlerAnim[bowlerAnim].speed = 1f;

            if (currentBowlerType == "fast")
            {
                WicketKeeperAnim.Play("getReady");
            }
            else
            {
                WicketKeeperAnim.Play("getReady");
            }

            // In multiplayer, the position text is mirrored in x and its panel turned 180° for a
            // right-handed batsman, so it reads correctly from that side.
            if (CONTROLLER.gameMode == "multiplayer")
            {
                if (CONTROLLER.BatsmanHand == "right")
                {
                    positionTxtHandler.transform.localScale = Vector3.one;
                    positionTxtPanel.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                }
                else
                {
                    positionTxtHandler.transform.localScale = new Vector3(-1f, 1f, 1f);
                    positionTxtPanel.transform.localEulerAngles = Vector3.zero;
                }

                // The alpha tween is played forward only after the first match ball.
                // ReleaseTheBall plays it in reverse.
                if(CONTROLLER.currentMatchBalls != 0)
                {
                     alphaTweenPosition.PlayForward();        
                }
            
            }

            Debug.Log("CONTROLLER.currentMatchBalls " + CONTROLLER.currentMatchBalls);

            // A new bowling spot is found, and batsman and bowler-spot movement are unlocked.
            // FreezeTheBowlingSpot locks them again.
            FindNewBowlingSpot();

            batsmanCanMoveLeftRight = true;

            userBowlerCanMoveBowlingSpot = true;

            Scoreboard.instance.ShowChallengeTitle();
            Scoreboard.instance.TargetToWin();

            // Moves the sequence to the run-up phase (action 2). The keeper is switched to the
            // alphaNull material so he does not block the view.
            action = 2;
            AlphaBlendWicketKeeper(true);

            cameraSystem.StopLookAt(false);
            if (interfaceConnector != null)
            {
                interfaceConnector.EnableMovement(true);
            }

        }
    }

    /// <summary>
    /// Switches all three keeper renderers between the alphaNull and nonAlpha materials.
    /// </summary>
    public void AlphaBlendWicketKeeper(bool alphaBlend)
    {
        if (alphaBlend)
        {
            wicketKeeperBody.gameObject.GetComponent<Renderer>().material = alphaNull;
            wicketKeeperCap.gameObject.GetComponent<Renderer>().material = alphaNull;
            wicketKeeperKneePad.gameObject.GetComponent<Renderer>().material = alphaNull;
        }
        else
        {
            wicketKeeperBody.gameObject.GetComponent<Renderer>().material = nonAlpha;
            wicketKeeperCap.gameObject.GetComponent<Renderer>().material = nonAlpha;
            wicketKeeperKneePad.gameObject.GetComponent<Renderer>().material = nonAlpha;
        }
    }
    /// <summary>
    /// Coroutine. While bowling, once the ball passes outOfPitch in z, it switches colliders off
    /// and resets the batsman clip speed; cameraToKeeper makes this happen once. After a successful
    /// shot it waits 0.5 s and then turns on the top-down view.
    /// </summary>
    public IEnumerator LookForMainCameraTopDownView()
    {
        if (ball.transform.position.z > outOfPitch.transform.position.z && ballStatus == "bowling" && !cameraToKeeper)
        {
            cameraToKeeper = true;

            ActivateColliders(false);

            BatsmanAnim[batsmanAnimation].speed = 1f;
        }
        else if (ballStatus == "shotSuccess" && !mainCameraOnTopDownView && ballStatus != "bowled")
        {
            yield return new WaitForSeconds(0.5f);
            mainCameraOnTopDownView = true;
            topDownViewStartTime = Time.time;
        }

        if (mainCameraOnTopDownView && ballStatus == "shotSuccess")
        {
            // The camera does not look at the ball on a 4 or 6.
            if (currentBallNoOfRuns != 6 && currentBallNoOfRuns != 4)
                mainCamera.transform.LookAt(ball.transform);

            if (mainCameraOnTopDownView)
            {
                float ballDistance = (ballTransform.position - batsman.transform.position).magnitude;
                // The camera starts to follow only once the ball is more than 1 unit from the
                // batsman. Angles from 90 to 270 pass "r" and others pass "l", together with the
                // first active fielder if there is one.
                if (ballDistance > 1f)
                {
                    if (ballAngle >= 90f && ballAngle <= 270f)
                    {
                        if (activeFielderNumber.Count > 0)
                        {
                            cameraSystem.SlerpTheMainCam("r", ballOnboundaryLine, ballAngle, fielder[activeFielderNumber[0]]);
                        }
                        else
                        {
                            cameraSystem.SlerpTheMainCam("r", ballOnboundaryLine, ballAngle, null);
                        }
                    }
                    else
                    {
                        if (activeFielderNumber.Count > 0)
                        {
                            cameraSystem.SlerpTheMainCam("l", ballOnboundaryLine, ballAngle, fielder[activeFielderNumber[0]]);
                        }
                        else
                        {
                            cameraSystem.SlerpTheMainCam("l", ballOnboundaryLine, ballAngle, null);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Keeps the camera 10 units behind the ball in z with the ball's x, raises it 1 unit per
    /// second, and slerps its rotation toward the ball at a rate of deltaTime × 16.
    /// </summary>
    public void followMainCamera()
    {
        mainCamera.transform.position = new Vector3(ball.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z);
        mainCamera.transform.position += new Vector3(0f, Time.deltaTime, 0f);
        mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, ball.transform.position.z + 10f);

        Quaternion rotation = Quaternion.LookRotation(ball.transform.position - mainCamera.transform.position);
        mainCamera.transform.rotation = Quaternion.Slerp(mainCamera.transform.rotation, rotation, Time.deltaTime * 16f);
    }
    /// <summary>
    /// Coroutine. The trail renderer appears at once. After 0.3 s the trail is flagged on,
    /// registered with animationController and given its times.
    /// </summary>
    public IEnumerator EnableTrail()
    {
        int boundaryRand = UnityEngine.Random.Range(0, 3);
        leftSwipe.GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        isTrailOn = true;
        animationController.AddTrail(leftSwipe);
        leftSwipe.SetTime(0.5f, 0f, 0f);
    }
    /// <summary>
    /// Reverses EnableTrail and also turns off ballTrail and clears the points already drawn.
    /// </summary>
    public void DisableTrail()
    {
        leftSwipe.GetComponent<Renderer>().enabled = false;
        ballTrail.enabled = false;
        isTrailOn = false;
        leftSwipe.ClearTrail();
    }
    public void ScanForBoundaryOrSix()
    {
        // rho is the ball's horizontal distance from the ground centre; height is ignored.
        float dx = this.ball.transform.position.x - groundCenterPoint.transform.position.x;
        float dz = this.ball.transform.position.z - groundCenterPoint.transform.position.z;
        float rho = Mathf.Sqrt(dx * dx + dz * dz);
        // Fires once per ball, on the first frame the ball is outside groundRadius, unless the
        // ball was bowled. Runs are then stopped.
        if (rho > this.groundRadius && !ballOnboundaryLine && this.ballStatus != "bowled")
        {
            ballOnboundaryLine = true;
            canTakeRun = false;
            CustomRayCastForBowlingBallMovement();
            if (interfaceConnector != null)
            {
                interfaceConnector.EnableRun(false);
            }
			
            // Steps through the special sounds. When the index reaches Length - 1 it resets to -1
            // and the array is reshuffled, so the next increment starts again at 0.
            this.specialSoundIndex++;
            if (this.specialSoundIndex >= this.SYNORIXSpecialSoundArray.Length - 1)
            {
                this.specialSoundIndex = -1;
                this.RandomizeArray(this.SYNORIXSpecialSoundArray);
            }
            
            this.stayStartTime = Time.time;
            this.ballBoundaryReflection = false;
            this.boundaryAction = "boundary";
            // Scores 6 only when canBe4or6 is 6; any other value scores 4. If the keeper had
            // missed a catch, the ball scores 5 and moves to the wide-and-boundary path instead.
            if (this.canBe4or6 == 6)
            {
                this.currentBallNoOfRuns = 6;
            }
            else
            {
                this.currentBallNoOfRuns = 4;

                int randomCommentary = Random.Range(0, fourCommentary.Length);
            }
            if (this.wicketKeeperStatus == "catchMissed")
            {
                boundaryAction = "wideAndBoundary";
                currentBallNoOfRuns = 5;
            }
        }

        if (boundaryAction == "boundary")
        {
            // The boundary is reported 1.5 s plus timeBetweenBalls after crossing. The no-ball
            // call differs from the normal one in its first and fourth arguments.
            if (stayStartTime + 1.5f + timeBetweenBalls < Time.time)
            {
                boundaryAction = string.Empty;

                if (interfaceConnector != null)
                {
                    if (noBall)//(Previously Freehit)
                    {
                        interfaceConnector.UpdateCurrentBall(0, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, true);
                    }
                    else
                    {
                        interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, true);
                    }
                }
            }
        }
        else if (boundaryAction == "wideAndBoundary")
        {
            // After 0.2 s plus timeBetweenBalls, the view switches to the main camera, a computer
            // bowler is set to the left side, and the 2 s wide-signal wait begins.
            if (stayStartTime + 0.2f + timeBetweenBalls < Time.time)
            {
                stayStartTime = Time.time;
                boundaryAction = "waitForWideSignal";

                mainCamera.enabled = true;
                rightSideCamera.enabled = false;
                leftSideCamera.enabled = false;
                if (bowlingBy == "computer")
                {
                    bowlerSide = "left";
                }
            }
        }
        else if (boundaryAction == "waitForWideSignal")
        {
            if (stayStartTime + 2f + timeBetweenBalls < Time.time)
            {
                boundaryAction = string.Empty;
                if (interfaceConnector != null)
                {
                    interfaceConnector.UpdateCurrentBall(0, 0, 0, 5, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);	//Wide + 5x
                }
            }
        }

        // Once the ball is 4 units past the rope and above the fence height, it counts as over the
        // fence.
        if (rho > this.groundRadius + 4f && !ballBoundaryReflection && !ballOverTheFence)
        {
            if (ball.transform.position.y > boundaryFenceHeight)
            {
                ballOverTheFence = true;
            }
        }
        // When a ball that cleared the fence is 40 units past the rope, its speed is cut to a
        // fifth and friction is applied. The reflection flag stops this from repeating.
        if (rho > this.groundRadius + 40f && !ballBoundaryReflection && ballOverTheFence)
        {
            horizontalSpeed *= 0.2f;
            applyBallFiction = true;
            ballBoundaryReflection = true;
        }
        
    }

    /// <summary>
    /// Shuffles in place from the last element down. The int Range(0, i) excludes i, so each
    /// position i always swaps with an earlier slot.
    /// </summary>
    public void RandomizeArray(string[] arr)
    {
        for (int i = arr.Length - 1; i > 0; i--)
        {
            var rnd = UnityEngine.Random.Range(0, i);
            var temp = arr[i];
            arr[i] = arr[rnd];
            arr[rnd] = temp;
        }
    }

    public void BallRebouncesFromBoundary()
    {
        // Sends the ball roughly back the way it came. A 30° ball becomes 190..229° after the
        // modulo. Its speed drops to a fifth, friction is applied, and the ball is marked as
        // reflected.
        ballAngle += 180 + Random.Range(-20, 20);
        ballAngle = ballAngle % 360;
        horizontalSpeed *= 0.2f;
        applyBallFiction = true;
        ballBoundaryReflection = true;
    }

    
}
