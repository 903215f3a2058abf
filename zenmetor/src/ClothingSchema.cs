/*
 * Field-only record of a clothing item: availability, price, currency type, level requirement,
 * style points and display data.
 */
using UnityEngine;

public class ClothingSchema 
{
  public string name;
  public bool available;
  public int price;
  public int currency_type;
  public int level_req;
  public int style_points;
  public string thumbnail;
  public int order;
  public int top_right_icon;
  public int top_left_icon;
}
