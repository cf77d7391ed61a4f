/*
 * Builds a course as a list of 2D points: getTube splits one string from cources into tokens and
 * walks a cursor from the origin, sampling straight runs every plotLength and quarter arcs of
 * radius curveRadius every curvePlotLength. It also sets the static quarterDivideCount and
 * curvePlotLength, so those reflect the last call.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tube {

	/// <summary>
	/// Points per quarter arc; zero until getTube runs.
	/// </summary>
	public static int quarterDivideCount = 0;

	//calc
	public static float basicUnit = 10f;
	public static float curveRadius = 15f;


	public static float plotLength = 0.1f;
	public static float curvePlotLength = 0.1f;

	/// <summary>
	/// Each token is a letter and a count: D, U, R and L run count*basicUnit straight down, up,
	/// right or left; C1 to C4 and T1 to T4 are quarter arcs; other letters are skipped.
	/// </summary>
	public static string[] cources = {
		"D6,T4,L12,T3,T2,R3,T1,D9,C3,C4,C1,L3,C2,D9",//定番
		"D3,C3,R4,T1,D3,T4,L11,C2,D3,C3,R6,C4,C1,C2,D9",//初心者書店
		"D6,C3,R13,C4,C1,C2,D6,C3,R3,C4,C1,C2,D3,T4,C2,D6",//予備割れ
		"D3,T4,C2,C3,R9,T1,D3,T4,L12,T3,T2,T1,D3,C3,T1,D6",//はちマワリ
		"D3,T4,L3,C2,D3,C3,R12,T1,T4,L6,C2,D9",//U
		"D3,C3,R3,T1,T4,L9,C2,D6,C3,R6,C4,C1,C2,D9",//奥から来るにゃにゃ
		"D3,C3,T1,T4,L3,C2,C3,R3,T1,T4,C2,C3,R9,T1,D6",//S
		"D3,T4,C2,C3,R3,C4,C1,C2,D3,T4,C2,C3,T1,D9",//？YASH？
		"D6,C3,C4,C1,L3,C2,D12,T4,T3,U3,C1,L3,C2,D9",//S2
	};

	private static Dictionary<string,int> placementMap;

	public static List<Vector2> getTube(int courceIndex){

		List<Vector2> tubes = new List<Vector2>();

		// With radius 15 the quarter arc is 23.56 long; divided by 0.1 that is 235.6, rounded up
		// to 236 points, so curvePlotLength is about 0.0998.
		float quarterRound = curveRadius * Mathf.PI * 2f * 0.25f;
		quarterDivideCount = Mathf.CeilToInt(quarterRound / plotLength);
		curvePlotLength = quarterRound/quarterDivideCount;

		string[] itemArray = cources[courceIndex].Split(',');

		Vector2 nowvec = Vector2.zero;
		Vector2 rotateCenter;


		foreach(string item in itemArray){

			string direction = item.Substring(0,1);
			// int.Parse throws FormatException if the text after the letter is not a number.
			int times = int.Parse(item.Substring(1));

			switch(direction){
				case "D":{
					// Samples from t = 0 up to but not including the segment end, so D3 yields
					// about 300 points and the next segment supplies the joint point.
					for(float t=0;t<(basicUnit*times);t+=plotLength){
						tubes.Add(nowvec  - Vector2.up*t );
					}
					// The cursor moves by the exact length, not the accumulated t, so float drift
					// does not build up across segments.
					nowvec -= (Vector2.up*basicUnit*times);
					break;
				}
				case "U":{
					for(float t=0;t<(basicUnit*times);t+=plotLength){
						tubes.Add(nowvec  + Vector2.up*t );
					}
					nowvec += Vector2.up*basicUnit*times;
					break;
				}
				case "R":{
					for(float t=0;t<(basicUnit*times);t+=plotLength){
						tubes.Add(nowvec  + Vector2.right*t );
					}
					nowvec += Vector2.right*basicUnit*times;
					break;
				}
				case "L":{
					for(float t=0;t<(basicUnit*times);t+=plotLength){
						tubes.Add(nowvec  - Vector2.right*t );
					}
					nowvec -= Vector2.right*basicUnit*times;
					break;
				}
				case "C":{
					// C arcs turn counterclockwise: C3 turns heading down into heading right, C4
					// right into up, C1 up into left, C2 left into down; a count outside 1 to 4
					// adds nothing.
					switch(times){
						case 1:{
							rotateCenter = nowvec - Vector2.right*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(0+Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(0+Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec - Vector2.right*curveRadius + Vector2.up*curveRadius;
							break;
						}
						case 2:{
							rotateCenter = nowvec - Vector2.up*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI*0.5f+Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI*0.5f+Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec - Vector2.right*curveRadius - Vector2.up*curveRadius;
							break;
						}
						case 3:{
							rotateCenter = nowvec + Vector2.right*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								// Example: cursor (0,-30) puts the center at (15,-30) and the arc
								// ends at (15,-45).
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI+Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI+Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec + Vector2.right*curveRadius - Vector2.up*curveRadius;
							break;
						}
						case 4:{
							rotateCenter = nowvec + Vector2.up*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI*1.5f+Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI*1.5f+Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec + Vector2.right*curveRadius + Vector2.up*curveRadius;
							break;
						}
					}
					break;
				}
				case "T":{
					// T arcs turn clockwise: T1 turns right into down, T2 up into right, T3 left
					// into up, T4 down into left.
					switch(times){
						case 1:{
							rotateCenter = nowvec - Vector2.up*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI*0.5f-Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI*0.5f-Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec + Vector2.right*curveRadius - Vector2.up*curveRadius;
							break;
						}
						case 2:{
							rotateCenter = nowvec + Vector2.right*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI-Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI-Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec + Vector2.right*curveRadius + Vector2.up*curveRadius;
							break;
						}
						case 3:{
							rotateCenter = nowvec + Vector2.up*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(Mathf.PI*1.5f-Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(Mathf.PI*1.5f-Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec - Vector2.right*curveRadius + Vector2.up*curveRadius;
							break;
						}
						case 4:{
							rotateCenter = nowvec - Vector2.right*curveRadius;
							for(int t=0;t<quarterDivideCount;t++){
								tubes.Add(rotateCenter  + new Vector2(Mathf.Cos(0-Mathf.PI*0.5f*t/quarterDivideCount),Mathf.Sin(0-Mathf.PI*0.5f*t/quarterDivideCount))*curveRadius );
							}
							nowvec = nowvec - Vector2.right*curveRadius - Vector2.up*curveRadius;
							break;
						}
					}
					break;
				}
				// Unknown letters neither add points nor move the cursor.
				default:{
					
					break;
				}
			}
		
	
		}
		
		return tubes;
	}
}
