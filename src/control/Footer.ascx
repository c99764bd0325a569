<%@ Control Language="C#" %>
<table>
    <tr>
        <td>Online Job Portal</td>
    </tr>
</table>
