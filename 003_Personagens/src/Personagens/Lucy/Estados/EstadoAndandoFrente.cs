/*
 * Walking-forward state for Lucy. On entry it makes the character controllable and sets a constant
 * horizontal speed. Each frame it advances physics and switches to "AndandoTras" if the facing
 * side flips. It lists the many actions that may interrupt the walk.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoAndandoFrente : EstadoPersonagem
    {
        /// <summary>
        /// This value is read from the Lucy constant table on every access.
        /// </summary>
        private float VelocidadeHorizontal { get { return New.Constantes.Lucy.Float("AndandoFrente.VelocidadeHorizontal"); } }

        public EstadoAndandoFrente(Personagem personagem)
            : base("AndandoFrente", "CaminhandoFrente", personagem)
        {
           
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // A new list is built on each call, and it includes "PararAndarFrente" so that
            // releasing the direction can end the walk.
            var ids = new List<string>();
            ids.Add("Especial2EmPe");
            ids.Add("Especial1EmPe");
            ids.Add("TrafBaixoTrasEmPe");
            ids.Add("TrafBaixoEmPe");
            ids.Add("TrafCimaEmPe");
            ids.Add("Agarrar");
            ids.Add("TrafFrenteEmPe");
            ids.Add("TrafTrasEmPe");
            ids.Add("TrafEmPe");
            ids.Add("PrepararDashFrente");
            ids.Add("PrepararPuloTras");
            ids.Add("PrepararPuloFrente");
            ids.Add("PrepararPuloReto");
            ids.Add("DefenderAbaixada");
            ids.Add("DefenderEmPe");
            ids.Add("Abaixar");
            ids.Add("PararAndarFrente");
            return ids;
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            // Only the horizontal component gets the walk speed. The other five physics values are
            // zero.
            this.personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0);
        }

        public override void Finalizar()
        {
            // Velocity is zeroed only if its magnitude still equals the walk speed. For example,
            // with a walk speed of 3, an X of -3 is cleared, but an X changed to 5 by something
            // else is kept.
            if (System.Math.Abs(this.personagem.Velocidade.X) == System.Math.Abs(VelocidadeHorizontal))
                this.personagem.Velocidade = Vector2.Zero;
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // CorrigirLado reports whether the facing changed. Walking "forward" after a side swap
            // means moving away, so the state changes to walking back.
            bool trocouLado = this.CorrigirLado();

            if (trocouLado)
                this.personagem.ControladorEstados.TrocarEstado("AndandoTras");
        }
    }
}
